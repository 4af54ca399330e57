// Stand-in for the controller editor's MarkVIe device, which is not rebuilt here: read from a
// device's Device.xml, it gives the LAN modules of its distributed I/O.
using System;
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A MarkVIe controller as its Device.xml holds it: the root element MarkVIeDevice with a
  /// DistributedIO element of LanModule elements (stand-in).
  /// </summary>
  public class MarkVIeDevice : IMarkVIeDevice, IControllerDevice, IXmlSerialize, IDisposable
  {
    public const string XmlElementName = "MarkVIeDevice";

    private DistributedIO m_DistributedIO = new DistributedIO();
    private string m_Application;

    /// <summary>
    /// The diagnostics check makes an empty device, passing neither the system nor a name.
    /// </summary>
    public MarkVIeDevice(ISystem system, string name)
    {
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
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_DistributedIO = new DistributedIO();
      m_Application = reader.AttrToString("Application");
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name != "DistributedIO")
      {
        return false;
      }
      reader.Import(m_DistributedIO);
      return true;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("Application", m_Application);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_DistributedIO, "DistributedIO");
    }

    public void Dispose()
    {
      m_DistributedIO = new DistributedIO();
    }
  }
}
