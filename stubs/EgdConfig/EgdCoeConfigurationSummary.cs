// Stand-in for the EGD configuration library's configuration summary (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.Collections;
using System.Collections.Generic;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The nodes of a repository with their documents' config and modified times. Its config time
  /// changes whenever the repository does.
  /// </summary>
  public class EgdCoeConfigurationSummary : IEgdConfigurationSummary
  {
    /// <summary>
    /// The nodes of a summary, in the order added.
    /// </summary>
    public class NodeSummaryCollection : IEgdNodeSummaryCollection
    {
      private List<IEgdNodeSummary> m_Nodes = new List<IEgdNodeSummary>();

      /// <summary>
      /// False (the default) refuses a second node with the same producer id.
      /// </summary>
      public bool AllowDuplicateProducerIds { get; set; }

      public IEgdNodeSummary this[string name]
      {
        get
        {
          if (name == null)
          {
            return null;
          }
          return m_Nodes.Find(delegate(IEgdNodeSummary node) { return string.Equals(node.Name, name, StringComparison.OrdinalIgnoreCase); });
        }
      }

      public IEgdNodeSummary this[uint producerId]
      {
        get { return m_Nodes.Find(delegate(IEgdNodeSummary node) { return node.ProducerId == producerId; }); }
      }

      public IEgdNodeSummary Add(string name, uint producerId)
      {
        if (!AllowDuplicateProducerIds && this[producerId] != null)
        {
          throw new ArgumentException(string.Format(EgdConfigResources.SummaryDuplicateProducerId, producerId), "producerId");
        }
        EgdNodeSummary node = new EgdNodeSummary(name, producerId);
        m_Nodes.Add(node);
        return node;
      }

      public void Remove(IEgdNodeSummary nodeSummary)
      {
        m_Nodes.Remove(nodeSummary);
      }

      public int Count
      {
        get { return m_Nodes.Count; }
      }

      public object SyncRoot
      {
        get { return m_Nodes; }
      }

      public bool IsSynchronized
      {
        get { return false; }
      }

      public void CopyTo(Array array, int index)
      {
        ((ICollection)m_Nodes).CopyTo(array, index);
      }

      public IEnumerator GetEnumerator()
      {
        return m_Nodes.GetEnumerator();
      }
    }

    private NodeSummaryCollection m_NodeSummaries = new NodeSummaryCollection();
    private EgdTimeSpec m_ConfigTime = new EgdTimeSpec();

    public IEgdNodeSummaryCollection NodeSummaries
    {
      get { return m_NodeSummaries; }
    }

    /// <summary>
    /// Always 0: a summary belongs to the whole repository.
    /// </summary>
    public uint ProducerId
    {
      get { return 0; }
    }

    public IEgdTimeSpec ConfigTime
    {
      get { return m_ConfigTime; }
    }

    public EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eConfigSummary; }
    }
  }
}
