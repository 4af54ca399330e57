using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The workstations that show one HMI screen.
  /// </summary>
  public interface IHmiSysWsDeviceList : IEnumerable
  {
    ICollection Devices { get; }

    IHmiSysWsDevice this[string name] { get; }

    IHmiSysWsDevice Add(string name);

    void Remove(string name);

    bool Contains(string name);
  }
}
