// Stand-in for the EGD configuration library's node summary list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The nodes of a configuration summary (IEgdNodeSummary), in the order added.
  /// </summary>
  public interface IEgdNodeSummaryCollection : ICollection
  {
    /// <summary>
    /// The first node of the name, letter case ignored; null when there is none.
    /// </summary>
    IEgdNodeSummary this[string name] { get; }

    /// <summary>
    /// The first node of the producer id; null when there is none.
    /// </summary>
    IEgdNodeSummary this[uint producerId] { get; }

    IEgdNodeSummary Add(string name, uint producerId);

    void Remove(IEgdNodeSummary nodeSummary);
  }
}
