// Stand-in for the device editor's WorkstationPd device, which SystemConfig creates by name from this plug-in assembly, where it looks for the simplex panel too.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's WorkstationPd type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class WorkstationPdDevice : DeviceBase
  {
    public const string XmlElementName = "WorkstationPd";

    public WorkstationPdDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.WorkstationPd; }
    }
  }
}
