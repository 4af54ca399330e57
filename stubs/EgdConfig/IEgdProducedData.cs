// Stand-in for the EGD configuration library's produced data document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The data a device produces on EGD.
  /// </summary>
  public interface IEgdProducedData : IStandardEgdXmlDocument
  {
  }
}
