// Stand-in for the EGD configuration library's IP address list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's addresses (IEgdIPAddress), one a network.
  /// </summary>
  public interface IEgdIPAddressCollection : IEnumerable
  {
    IEgdIPAddress Add(string networkName, string address);
  }
}
