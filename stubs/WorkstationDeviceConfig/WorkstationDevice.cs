// Stand-in for the workstation editor's workstation device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A workstation, kept as the device stand-ins keep theirs (Device.xml in the folder named after
  /// it under the system's folder), where its HMI settings (HmiConfig.xml) live too.
  /// </summary>
  public class WorkstationDevice : DeviceBase, IWorkstationDevice
  {
    public const string XmlElementName = "Workstation";

    public WorkstationDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.Workstation; }
    }
  }
}
