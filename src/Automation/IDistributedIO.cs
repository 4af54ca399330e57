using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The distributed I/O of a controller: its LAN modules (ILanModule).
  /// </summary>
  public interface IDistributedIO
  {
    IEnumerable LanModules { get; }
  }
}
