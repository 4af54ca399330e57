// Stand-in for the EGD configuration library's node document list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The documents of a node summary (IEgdNodeDocumentSummary), one a type.
  /// </summary>
  public interface IEgdNodeDocumentSummaryCollection : ICollection
  {
    /// <summary>
    /// The document of the type; null when the node has none.
    /// </summary>
    IEgdNodeDocumentSummary this[EgdConfigDocType docType] { get; }

    /// <summary>
    /// Adds the document, replacing one of the same type.
    /// </summary>
    IEgdNodeDocumentSummary Add(EgdConfigDocType docType, IEgdTimeSpec cfgTime, IEgdTimeSpec modifiedTime);

    bool Contains(EgdConfigDocType docType);

    void Remove(EgdConfigDocType docType);
  }
}
