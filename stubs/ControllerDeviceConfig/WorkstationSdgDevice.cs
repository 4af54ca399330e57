// Stand-in for the device editor's WorkstationSdg device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's WorkstationSdg type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class WorkstationSdgDevice : DeviceBase
  {
    public const string XmlElementName = "WorkstationSdg";

    public WorkstationSdgDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.WorkstationSdg; }
    }
  }
}
