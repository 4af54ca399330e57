// Stand-in for the EGD configuration library's alarm class list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The alarm classes of a master symbol table, in the order added.
  /// </summary>
  public class EgdAlarmClasses : IEgdAlarmClasses
  {
    private List<EgdAlarmClass> m_Classes = new List<EgdAlarmClass>();

    public void Add(EgdAlarmClass alarmClass)
    {
      m_Classes.Add(alarmClass);
    }

    /// <summary>
    /// Replaces the classes with those of the source.
    /// </summary>
    public void Copy(IEgdAlarmClasses source)
    {
      m_Classes.Clear();
      foreach (EgdAlarmClass alarmClass in source)
      {
        m_Classes.Add(alarmClass);
      }
    }

    public IEnumerator GetEnumerator()
    {
      return m_Classes.GetEnumerator();
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("AlarmClasses");
      foreach (EgdAlarmClass alarmClass in m_Classes)
      {
        alarmClass.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_Classes.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "AlarmClass"))
      {
        m_Classes.Add(EgdAlarmClass.ReadXml(child));
      }
    }
  }
}
