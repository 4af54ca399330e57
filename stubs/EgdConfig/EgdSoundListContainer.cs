// Stand-in for the EGD configuration library's sound list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Xml;
using QuataTro.Automation;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The sounds of the system, in the order of the system's sound list.
  /// </summary>
  public class EgdSoundListContainer
  {
    private List<EgdSoundDefinition> m_Sounds = new List<EgdSoundDefinition>();

    /// <summary>
    /// Replaces the sounds with those of the system's sound list (an ISoundListContainer); null
    /// leaves none.
    /// </summary>
    public void Create(object soundListContainer)
    {
      m_Sounds.Clear();
      ISoundListContainer container = soundListContainer as ISoundListContainer;
      if (container != null && container.SoundList != null)
      {
        foreach (KeyValuePair<string, ISoundDefinition> sound in container.SoundList)
        {
          m_Sounds.Add(new EgdSoundDefinition(sound.Key, sound.Value.SoundType.ToString(), sound.Value.WaveFile));
        }
      }
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("SoundListContainer");
      foreach (EgdSoundDefinition sound in m_Sounds)
      {
        sound.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_Sounds.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "Sound"))
      {
        m_Sounds.Add(EgdSoundDefinition.ReadXml(child));
      }
    }
  }
}
