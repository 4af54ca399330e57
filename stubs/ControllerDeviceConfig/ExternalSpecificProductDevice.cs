// Stand-in for the device editor's ExternalSpecificProduct device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's ExternalSpecificProduct type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class ExternalSpecificProductDevice : DeviceBase
  {
    public const string XmlElementName = "ExternalSpecificProduct";

    public ExternalSpecificProductDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.ExternalSpecificProduct; }
    }
  }
}
