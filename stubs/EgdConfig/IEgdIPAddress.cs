// Stand-in for the EGD configuration library's IP address entry (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's address on one network.
  /// </summary>
  public interface IEgdIPAddress
  {
    string NetworkName { get; }

    string Address { get; }
  }
}
