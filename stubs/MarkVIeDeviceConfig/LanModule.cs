// Stand-in for the controller editor's LAN I/O module: the name it has in its controller.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// One LAN I/O module, its name in the attribute Name (stand-in).
  /// </summary>
  public class LanModule : ILanModule, IXmlSerialize
  {
    private string m_Name;

    public string Name
    {
      get { return m_Name; }
    }

    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_Name = reader.AttrToString("Name");
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("Name", m_Name);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
    }
  }
}
