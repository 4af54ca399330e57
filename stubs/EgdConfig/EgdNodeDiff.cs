// Stand-in for the EGD configuration library's node comparison (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How one node of the local repository and the same node on the server differ. Either node may
  /// be missing (null) when only the other side has it.
  /// </summary>
  public class EgdNodeDiff
  {
    private readonly IEgdNodeSummary m_ServerNode;
    private readonly IEgdNodeSummary m_LocalNode;
    private readonly IEgdNodeDocumentSummary[] m_AllLocalDocs;
    private readonly IEgdNodeDocumentSummary[] m_SvrOnlyDocs;
    private readonly IEgdNodeDocumentSummary[] m_DifferentDocs;

    /// <summary>
    /// Compares the nodes' documents: non-profile documents by config time, the profiles by content.
    /// </summary>
    public EgdNodeDiff(IEgdNodeSummary serverNode, IEgdNodeSummary localNode, IEgdProfile localProfile, IEgdProfile serverProfile)
    {
      m_ServerNode = serverNode;
      m_LocalNode = localNode;
      m_AllLocalDocs = DocumentsOf(localNode).ToArray();

      List<IEgdNodeDocumentSummary> svrOnlyDocs = DocumentsOf(serverNode);
      svrOnlyDocs.RemoveAll(doc => localNode != null && localNode.Documents.Contains(doc.DocType));
      m_SvrOnlyDocs = svrOnlyDocs.ToArray();

      List<IEgdNodeDocumentSummary> differentDocs = new List<IEgdNodeDocumentSummary>();
      foreach (IEgdNodeDocumentSummary localDoc in m_AllLocalDocs)
      {
        IEgdNodeDocumentSummary serverDoc = serverNode == null ? null : serverNode.Documents[localDoc.DocType];
        bool same;
        if (serverDoc == null)
        {
          same = false;
        }
        else if (localDoc.DocType == EgdConfigDocType.eProfile)
        {
          EgdProfile local = localProfile as EgdProfile;
          same = local != null && local.EqualToOther(serverProfile as EgdProfile);
        }
        else
        {
          same = EgdTimeSpec.AreEqual(localDoc.CfgTime, serverDoc.CfgTime);
        }
        if (!same)
        {
          differentDocs.Add(localDoc);
        }
      }
      m_DifferentDocs = differentDocs.ToArray();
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

    /// <summary>
    /// The local documents the server lacks or holds in another version.
    /// </summary>
    public IEgdNodeDocumentSummary[] DifferentDocs
    {
      get { return m_DifferentDocs; }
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
