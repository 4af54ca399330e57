// Stand-in for the device editor's MarkVI device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's MarkVI type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class MarkVIDevice : DeviceBase
  {
    public const string XmlElementName = "MarkVI";

    public MarkVIDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.MarkVI; }
    }
  }
}
