// Stand-in for the device editor's controller device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A controller: a time source and alarm server candidate of the system.
  /// </summary>
  public class ControllerDevice : DeviceBase
  {
    public const string XmlElementName = "Controller";

    public ControllerDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.Controller; }
    }
  }
}
