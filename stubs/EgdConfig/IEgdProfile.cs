// Stand-in for the EGD configuration library's device profile document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What a device is and can do on EGD.
  /// </summary>
  public interface IEgdProfile : IStandardEgdXmlDocument
  {
  }
}
