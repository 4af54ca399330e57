using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The sounds alarms play.
  /// </summary>
  public class SoundListContainer : SymbolList<SoundDefinition>, ISoundListContainer
  {
    public const string XmlElementName = "SoundDefinitions";

    public SoundListContainer(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "SoundDefinitions.xml"; }
    }

    /// <summary>
    /// The sounds by name.
    /// </summary>
    public IDictionary<string, ISoundDefinition> SoundList
    {
      get
      {
        Dictionary<string, ISoundDefinition> sounds = new Dictionary<string, ISoundDefinition>();
        foreach (SoundDefinition sound in this)
        {
          sounds[sound.Name] = sound;
        }
        return sounds;
      }
    }
  }
}
