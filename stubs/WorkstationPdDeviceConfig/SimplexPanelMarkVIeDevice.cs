// Stand-in for the device editor's SimplexPanelMarkVIe device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's SimplexPanelMarkVIe type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class SimplexPanelMarkVIeDevice : DeviceBase
  {
    public const string XmlElementName = "SimplexPanelMarkVIe";

    public SimplexPanelMarkVIeDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.SimplexPanelMarkVIe; }
    }
  }
}
