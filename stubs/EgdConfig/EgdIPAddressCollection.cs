// Stand-in for the EGD configuration library's IP address list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using System.Collections.Generic;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's addresses, one a network, in the order added.
  /// </summary>
  public class EgdIPAddressCollection : IEgdIPAddressCollection
  {
    private List<IEgdIPAddress> m_Addresses = new List<IEgdIPAddress>();

    public IEgdIPAddress Add(string networkName, string address)
    {
      EgdIPAddress entry = new EgdIPAddress(networkName, address);
      m_Addresses.Add(entry);
      return entry;
    }

    public void Clear()
    {
      m_Addresses.Clear();
    }

    public IEnumerator GetEnumerator()
    {
      return m_Addresses.GetEnumerator();
    }
  }
}
