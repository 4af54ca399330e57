// Stand-in for the controller editor's MarkVIeS (safety) device, which is not rebuilt here: read
// from a device's Device.xml, it gives the LAN modules of its distributed I/O.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A MarkVIeS controller as its Device.xml holds it, under the root element MarkVIeSDevice
  /// (stand-in).
  /// </summary>
  public class MarkVIeSDevice : MarkVIeDevice, IMarkVIeSDevice
  {
    public new const string XmlElementName = "MarkVIeSDevice";

    public MarkVIeSDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.MarkVIeS; }
    }
  }
}
