// Stand-in for the EGD configuration library's IP address entry (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's address on one network.
  /// </summary>
  public class EgdIPAddress : IEgdIPAddress
  {
    private string m_NetworkName;
    private string m_Address;

    public EgdIPAddress(string networkName, string address)
    {
      m_NetworkName = networkName;
      m_Address = address;
    }

    public string NetworkName
    {
      get { return m_NetworkName; }
    }

    public string Address
    {
      get { return m_Address; }
    }
  }
}
