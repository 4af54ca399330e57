// Stand-in for the device editor's ICS_Debug device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's ICS_Debug type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class ICS_DebugDevice : DeviceBase
  {
    public const string XmlElementName = "ICS_Debug";

    public ICS_DebugDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.ICS_Debug; }
    }
  }
}
