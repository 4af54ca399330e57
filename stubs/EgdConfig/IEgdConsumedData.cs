// Stand-in for the EGD configuration library's consumed data document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The data a device consumes from EGD.
  /// </summary>
  public interface IEgdConsumedData : IStandardEgdXmlDocument
  {
  }
}
