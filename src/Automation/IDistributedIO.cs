using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The I/O a controller reaches over its networks.
  /// </summary>
  public interface IDistributedIO
  {
    IEnumerable LanModules { get; }
  }
}
