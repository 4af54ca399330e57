// Stand-in for the EGD configuration library's node document list (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.Collections;
using System.Collections.Generic;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The documents of a node summary, one a type, in the order added.
  /// </summary>
  public class EgdNodeDocumentSummaryCollection : IEgdNodeDocumentSummaryCollection
  {
    private List<IEgdNodeDocumentSummary> m_Documents = new List<IEgdNodeDocumentSummary>();

    public IEgdNodeDocumentSummary this[EgdConfigDocType docType]
    {
      get { return m_Documents.Find(delegate(IEgdNodeDocumentSummary doc) { return doc.DocType == docType; }); }
    }

    /// <summary>
    /// Keeps copies of the times, so later changes of the caller's objects do not reach the
    /// summary; a null time stays null.
    /// </summary>
    public IEgdNodeDocumentSummary Add(EgdConfigDocType docType, IEgdTimeSpec cfgTime, IEgdTimeSpec modifiedTime)
    {
      Remove(docType);
      EgdNodeDocumentSummary doc = new EgdNodeDocumentSummary(docType,
        cfgTime == null ? null : new EgdTimeSpec(cfgTime),
        modifiedTime == null ? null : new EgdTimeSpec(modifiedTime));
      m_Documents.Add(doc);
      return doc;
    }

    public bool Contains(EgdConfigDocType docType)
    {
      return this[docType] != null;
    }

    public void Remove(EgdConfigDocType docType)
    {
      m_Documents.RemoveAll(delegate(IEgdNodeDocumentSummary doc) { return doc.DocType == docType; });
    }

    public int Count
    {
      get { return m_Documents.Count; }
    }

    public object SyncRoot
    {
      get { return m_Documents; }
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public void CopyTo(Array array, int index)
    {
      ((ICollection)m_Documents).CopyTo(array, index);
    }

    public IEnumerator GetEnumerator()
    {
      return m_Documents.GetEnumerator();
    }
  }
}
