using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's devices, by name.
  /// </summary>
  public interface IDeviceInfoList : IEnumerable
  {
    IDeviceInfo this[string name] { get; }

    string[] Names { get; }
  }
}
