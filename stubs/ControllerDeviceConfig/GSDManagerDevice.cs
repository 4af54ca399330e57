// Stand-in for the device editor's GSDManager device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's GSDManager type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class GSDManagerDevice : DeviceBase
  {
    public const string XmlElementName = "GSDManager";

    public GSDManagerDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.GSDManager; }
    }
  }
}
