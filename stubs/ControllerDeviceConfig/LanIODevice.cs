// Stand-in for the device editor's LAN I/O device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// An I/O device on the plant network: a time source candidate of the system.
  /// </summary>
  public class LanIODevice : DeviceBase
  {
    public const string XmlElementName = "LanIO";

    public LanIODevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.LanIO; }
    }
  }
}
