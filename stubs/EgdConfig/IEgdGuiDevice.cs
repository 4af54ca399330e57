// Stand-in for the EGD configuration library's GUI device document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How a device shows itself to the tools: its IP address on each network.
  /// </summary>
  public interface IEgdGuiDevice : IStandardEgdXmlDocument
  {
    IEgdIPAddressCollection IPAddresses { get; }
  }
}
