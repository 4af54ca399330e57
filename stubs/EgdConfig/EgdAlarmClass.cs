// Stand-in for the EGD configuration library's alarm class (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// An alarm class of the master symbol table: its colours, priority and sound.
  /// </summary>
  public class EgdAlarmClass
  {
    private string m_Name;

    public EgdAlarmClass(string name)
    {
      m_Name = name;
    }

    public int AckBackgroundColor { get; set; }

    public int AckForegroundColor { get; set; }

    public int AlarmBackgroundColor { get; set; }

    public int AlarmForegroundColor { get; set; }

    public int NormalBackgroundColor { get; set; }

    public int NormalForegroundColor { get; set; }

    public int BlinkBackgroundColor { get; set; }

    public int BlinkForegroundColor { get; set; }

    public bool BlinkEnabled { get; set; }

    public int Priority { get; set; }

    public string SoundReference { get; set; }

    public string Description { get; set; }

    public string DescriptionAlt { get; set; }

    public bool IsIntrinsic { get; set; }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("AlarmClass");
      EgdXml.Attr(writer, "Name", m_Name);
      EgdXml.Attr(writer, "AckBackgroundColor", AckBackgroundColor);
      EgdXml.Attr(writer, "AckForegroundColor", AckForegroundColor);
      EgdXml.Attr(writer, "AlarmBackgroundColor", AlarmBackgroundColor);
      EgdXml.Attr(writer, "AlarmForegroundColor", AlarmForegroundColor);
      EgdXml.Attr(writer, "NormalBackgroundColor", NormalBackgroundColor);
      EgdXml.Attr(writer, "NormalForegroundColor", NormalForegroundColor);
      EgdXml.Attr(writer, "BlinkBackgroundColor", BlinkBackgroundColor);
      EgdXml.Attr(writer, "BlinkForegroundColor", BlinkForegroundColor);
      EgdXml.Attr(writer, "BlinkEnabled", BlinkEnabled);
      EgdXml.Attr(writer, "Priority", Priority);
      EgdXml.Attr(writer, "SoundReference", SoundReference);
      EgdXml.Attr(writer, "Description", Description);
      EgdXml.Attr(writer, "DescriptionAlt", DescriptionAlt);
      EgdXml.Attr(writer, "IsIntrinsic", IsIntrinsic);
      writer.WriteEndElement();
    }

    internal static EgdAlarmClass ReadXml(XmlElement element)
    {
      EgdAlarmClass alarmClass = new EgdAlarmClass(EgdXml.Str(element, "Name"));
      alarmClass.AckBackgroundColor = EgdXml.Int(element, "AckBackgroundColor");
      alarmClass.AckForegroundColor = EgdXml.Int(element, "AckForegroundColor");
      alarmClass.AlarmBackgroundColor = EgdXml.Int(element, "AlarmBackgroundColor");
      alarmClass.AlarmForegroundColor = EgdXml.Int(element, "AlarmForegroundColor");
      alarmClass.NormalBackgroundColor = EgdXml.Int(element, "NormalBackgroundColor");
      alarmClass.NormalForegroundColor = EgdXml.Int(element, "NormalForegroundColor");
      alarmClass.BlinkBackgroundColor = EgdXml.Int(element, "BlinkBackgroundColor");
      alarmClass.BlinkForegroundColor = EgdXml.Int(element, "BlinkForegroundColor");
      alarmClass.BlinkEnabled = EgdXml.Bool(element, "BlinkEnabled");
      alarmClass.Priority = EgdXml.Int(element, "Priority");
      alarmClass.SoundReference = EgdXml.Str(element, "SoundReference");
      alarmClass.Description = EgdXml.Str(element, "Description");
      alarmClass.DescriptionAlt = EgdXml.Str(element, "DescriptionAlt");
      alarmClass.IsIntrinsic = EgdXml.Bool(element, "IsIntrinsic");
      return alarmClass;
    }
  }
}
