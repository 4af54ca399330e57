// Stand-in for the device editor's GuiStationPd device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's GuiStationPd type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class GuiStationPdDevice : DeviceBase
  {
    public const string XmlElementName = "GuiStationPd";

    public GuiStationPdDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.GuiStationPd; }
    }
  }
}
