// Stand-in for the EGD configuration library's alarm state definition list (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;
using QuataTro.Automation;
using QuataTro.Util;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The system's alarm state definitions in the master symbol table, carried as the document the
  /// system's list writes of itself.
  /// </summary>
  public class EgdAlarmStateDefinitionList
  {
    private XmlDocument m_Definitions;

    /// <summary>
    /// Takes the system's alarm state definitions (an IAlarmStateDefinitionsList that writes
    /// itself through the XML framework); anything else leaves none.
    /// </summary>
    public void Create(object alarmStateDefinitionsList)
    {
      m_Definitions = null;
      IXmlSerialize list = alarmStateDefinitionsList as IXmlSerialize;
      if (list != null)
      {
        m_Definitions = new XmlDocument();
        m_Definitions.LoadXml(XmlDocWriter.WriteToString(list));
      }
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("AlarmStateDefinitionList");
      if (m_Definitions != null)
      {
        m_Definitions.DocumentElement.WriteTo(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_Definitions = null;
      foreach (XmlNode child in element.ChildNodes)
      {
        if (child is XmlElement)
        {
          m_Definitions = new XmlDocument();
          m_Definitions.AppendChild(m_Definitions.ImportNode(child, true));
          break;
        }
      }
    }
  }
}
