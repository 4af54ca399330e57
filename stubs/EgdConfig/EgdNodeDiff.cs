// Stand-in for the EGD configuration library's node comparison (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How one node of the local repository and the same node on the server differ. Either node may
  /// be missing (null) when only the other side has it.
  /// </summary>
  public class EgdNodeDiff
  {
    private IEgdNodeSummary m_ServerNode;
    private IEgdNodeSummary m_LocalNode;
    private IEgdNodeDocumentSummary[] m_AllLocalDocs;
    private IEgdNodeDocumentSummary[] m_SvrOnlyDocs;

    /// <summary>
    /// Lists the nodes' documents. The profiles are not used by this stand-in.
    /// </summary>
    public EgdNodeDiff(IEgdNodeSummary serverNode, IEgdNodeSummary localNode, IEgdProfile localProfile, IEgdProfile serverProfile)
    {
      m_ServerNode = serverNode;
      m_LocalNode = localNode;
      m_AllLocalDocs = DocumentsOf(localNode).ToArray();

      List<IEgdNodeDocumentSummary> svrOnlyDocs = DocumentsOf(serverNode);
      svrOnlyDocs.RemoveAll(delegate(IEgdNodeDocumentSummary doc) { return localNode != null && localNode.Documents.Contains(doc.DocType); });
      m_SvrOnlyDocs = svrOnlyDocs.ToArray();
    }

    /// <summary>
    /// Name of the local node; empty when only the server has the node.
    /// </summary>
    public string LocalDocName
    {
      get { return m_LocalNode == null ? string.Empty : m_LocalNode.Name ?? string.Empty; }
    }

    /// <summary>
    /// Name of the server's node; empty when only the local repository has the node.
    /// </summary>
    public string ServerDocName
    {
      get { return m_ServerNode == null ? string.Empty : m_ServerNode.Name ?? string.Empty; }
    }

    public bool HasAtLeastOneLocalDoc
    {
      get { return m_AllLocalDocs.Length > 0; }
    }

    /// <summary>
    /// Producer id of the server's node; 0 when the server lacks the node.
    /// </summary>
    public uint ServerDocProducerId
    {
      get { return m_ServerNode == null ? 0 : m_ServerNode.ProducerId; }
    }

    /// <summary>
    /// Producer id of the local node; 0 when the local repository lacks the node.
    /// </summary>
    public uint LocalDocProducerId
    {
      get { return m_LocalNode == null ? 0 : m_LocalNode.ProducerId; }
    }

    /// <summary>
    /// The server's documents of a type the local node lacks.
    /// </summary>
    public IEgdNodeDocumentSummary[] SvrOnlyDocs
    {
      get { return m_SvrOnlyDocs; }
    }

    public IEgdNodeDocumentSummary[] AllLocalDocs
    {
      get { return m_AllLocalDocs; }
    }

    private static List<IEgdNodeDocumentSummary> DocumentsOf(IEgdNodeSummary node)
    {
      List<IEgdNodeDocumentSummary> docs = new List<IEgdNodeDocumentSummary>();
      if (node != null)
      {
        foreach (IEgdNodeDocumentSummary doc in node.Documents)
        {
          docs.Add(doc);
        }
      }
      return docs;
    }
  }
}
