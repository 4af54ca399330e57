// Stand-in for the workstation editor's HMI feature settings (QuataTro.Config.Device, WorkstationDeviceConfig.dll).
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A workstation's HMI feature, kept in HmiConfig.xml in the workstation's folder as
  /// &lt;Feature Name="Hmi" Enabled="true"/&gt;.
  /// </summary>
  public class HmiConfig : IHmiConfig
  {
    public const string XmlElementName = "HmiConfig";

    private bool m_Enabled;

    /// <summary>
    /// Made for a workstation; the system makes one with no workstation to read documents into.
    /// </summary>
    public HmiConfig(IWorkstationDevice workstation)
    {
    }

    /// <summary>
    /// Whether the workstation shows HMI screens.
    /// </summary>
    public bool Enabled
    {
      get { return m_Enabled; }
      set { m_Enabled = value; }
    }

    #region IXmlSerialize Members

    /// <summary>
    /// A document read starts with the feature off, so a document without it leaves it off.
    /// </summary>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_Enabled = false;
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == "Feature" && reader.AttrToString("Name") == "Hmi")
      {
        m_Enabled = reader.HasAttribute("Enabled") && reader.AttrToBoolean();
        return true;
      }
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.WriteStartElement("Feature");
      writer.WriteAttr("Name", "Hmi");
      writer.WriteAttr("Enabled", m_Enabled);
      writer.WriteEndElement();
    }

    #endregion
  }
}
