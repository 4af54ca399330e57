// Stand-in for the controller editor's MarkVIe device, which SystemConfig creates by name from this
// plug-in assembly: kept as the other device stand-ins keep theirs, its Device.xml also gives the
// LAN modules of its distributed I/O.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A MarkVIe controller as its Device.xml holds it: the root element MarkVIeDevice with a
  /// DistributedIO element of LanModule elements (stand-in).
  /// </summary>
  public class MarkVIeDevice : DeviceBase, IMarkVIeDevice, IControllerDevice
  {
    public const string XmlElementName = "MarkVIeDevice";

    private DistributedIO m_DistributedIO = new DistributedIO();
    private string m_Application;

    /// <summary>
    /// The diagnostics check makes an empty device, passing neither the system nor a name.
    /// </summary>
    public MarkVIeDevice(ISystem system, string name)
      : base(system, name)
    {
    }

    public override ComponentType DeviceType
    {
      get { return ComponentType.MarkVIe; }
    }

    public string Application
    {
      set { m_Application = value; }
    }

    public IDistributedIO DistributedIO
    {
      get { return m_DistributedIO; }
    }

    /// <summary>
    /// Every read starts from empty I/O, as one device object reads one Device.xml after another.
    /// </summary>
    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_DistributedIO = new DistributedIO();
      base.ImportXmlAttributes(reader);
      m_Application = reader.AttrToString("Application");
    }

    public override bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name != "DistributedIO")
      {
        return base.ImportXmlElement(reader);
      }
      reader.Import(m_DistributedIO);
      return true;
    }

    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      base.ExportXmlAttributes(writer);
      writer.WriteAttr("Application", m_Application);
    }

    public override void ExportXmlElements(IXmlTextWriterEx writer)
    {
      base.ExportXmlElements(writer);
      writer.Export(m_DistributedIO, "DistributedIO");
    }
  }
}
