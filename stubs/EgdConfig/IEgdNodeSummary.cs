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

    /// <summary>
    /// True when the node lists at least one document.
    /// </summary>
    bool HasDocuments { get; }

    /// <summary>
    /// True when the node has a name that is not empty.
    /// </summary>
    bool HasName { get; }

    IEgdNodeDocumentSummaryCollection Documents { get; }
  }
}
