// Stand-in for the device editor's WorkstationAgent device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's WorkstationAgent type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class WorkstationAgentDevice : DeviceBase
  {
    public const string XmlElementName = "WorkstationAgent";

    public WorkstationAgentDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.WorkstationAgent; }
    }
  }
}
