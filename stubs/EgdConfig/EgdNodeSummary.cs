// Stand-in for the EGD configuration library's node summary (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// One node (device) of a configuration summary with its documents.
  /// </summary>
  public class EgdNodeSummary : IEgdNodeSummary
  {
    private EgdNodeDocumentSummaryCollection m_Documents = new EgdNodeDocumentSummaryCollection();

    public EgdNodeSummary(string name, uint producerId)
    {
      Name = name;
      ProducerId = producerId;
    }

    public string Name { get; set; }

    public uint ProducerId { get; set; }

    public bool HasDocuments
    {
      get { return m_Documents.Count > 0; }
    }

    public bool HasName
    {
      get { return !string.IsNullOrEmpty(Name); }
    }

    public IEgdNodeDocumentSummaryCollection Documents
    {
      get { return m_Documents; }
    }
  }
}
