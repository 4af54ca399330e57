// Stand-in for the device editor's G3DGenericProtocolEGD device, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device of the palette's G3DGenericProtocolEGD type, kept as the other device stand-ins keep theirs.
  /// </summary>
  public class G3DGenericProtocolEGDDevice : DeviceBase
  {
    public const string XmlElementName = "G3DGenericProtocolEGD";

    public G3DGenericProtocolEGDDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.G3DGenericProtocolEGD; }
    }
  }
}
