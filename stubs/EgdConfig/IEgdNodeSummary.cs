// Stand-in for the EGD configuration library's node summary (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// One node (device) of a configuration summary.
  /// </summary>
  public interface IEgdNodeSummary
  {
    string Name { get; set; }

    uint ProducerId { get; set; }

    bool HasDocuments { get; }

    bool HasName { get; }

    IEgdNodeDocumentSummaryCollection Documents { get; }
  }
}
