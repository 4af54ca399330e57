// Stand-in for the device editor's MarkVie device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's MarkVie type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class MarkVieDevice : DeviceBase
  {
    public const string XmlElementName = "MarkVie";

    public MarkVieDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.MarkVie; }
    }
  }
}
