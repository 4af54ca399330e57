using System;
using System.Collections;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
  /// <summary>
  /// The networks of the system, looked up by name whatever its case.
  /// </summary>
  public class NetworkList : INetworkList
  {
    private List<Network> m_Networks = new List<Network>();

    public void Add(Network network)
    {
      m_Networks.Add(network);
    }

    /// <summary>
    /// The network of that name, or null.
    /// </summary>
    public INetwork this[string name]
    {
      get { return m_Networks.Find(delegate(Network n) { return string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase); }); }
    }

    public void Remove(string name)
    {
      m_Networks.RemoveAll(delegate(Network n) { return string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase); });
    }

    public IEnumerator GetEnumerator()
    {
      return m_Networks.GetEnumerator();
    }
  }
}
