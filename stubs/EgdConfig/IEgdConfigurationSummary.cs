// Stand-in for the EGD configuration library's configuration summary (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The nodes of a repository with their documents' times.
  /// </summary>
  public interface IEgdConfigurationSummary : IStandardEgdXmlDocument
  {
    IEgdNodeSummaryCollection NodeSummaries { get; }
  }
}
