// Stand-in for the EGD configuration library's alarm state definition list (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The system's alarm state definitions in the master symbol table. The system's list
  /// (IAlarmStateDefinitionsList) offers nothing to read its states by, so the section the table
  /// writes for it stays empty.
  /// </summary>
  public class EgdAlarmStateDefinitionList
  {
    /// <summary>
    /// Takes the system's alarm state definitions (an IAlarmStateDefinitionsList).
    /// </summary>
    public void Create(object alarmStateDefinitionsList)
    {
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("AlarmStateDefinitionList");
      writer.WriteEndElement();
    }
  }
}
