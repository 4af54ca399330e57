// Stand-in for the device editor's WorkstationEgd device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's WorkstationEgd type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class WorkstationEgdDevice : DeviceBase
  {
    public const string XmlElementName = "WorkstationEgd";

    public WorkstationEgdDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.WorkstationEgd; }
    }
  }
}
