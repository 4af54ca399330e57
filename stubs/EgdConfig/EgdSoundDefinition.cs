// Stand-in for the EGD configuration library's sound definition (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A sound of the system: its name, kind and wave file.
  /// </summary>
  public class EgdSoundDefinition
  {
    public EgdSoundDefinition(string name, string soundType, string waveFile)
    {
      Name = name;
      SoundType = soundType;
      WaveFile = waveFile;
    }

    public string Name { get; set; }

    public string SoundType { get; set; }

    public string WaveFile { get; set; }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("Sound");
      EgdXml.Attr(writer, "Name", Name);
      EgdXml.Attr(writer, "SoundType", SoundType);
      EgdXml.Attr(writer, "WaveFile", WaveFile);
      writer.WriteEndElement();
    }

    internal static EgdSoundDefinition ReadXml(XmlElement element)
    {
      return new EgdSoundDefinition(EgdXml.Str(element, "Name"), EgdXml.Str(element, "SoundType"), EgdXml.Str(element, "WaveFile"));
    }
  }
}
