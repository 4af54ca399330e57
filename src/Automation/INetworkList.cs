using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The networks of the system.
  /// </summary>
  public interface INetworkList : IEnumerable
  {

  }
}
