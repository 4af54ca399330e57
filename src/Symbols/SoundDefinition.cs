using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A sound: a wave file, or a sound of the workstation itself.
  /// </summary>
  public class SoundDefinition : SymbolItem, ISoundDefinition
  {
    private SoundType m_SoundType = SoundType.File;
    private string m_WaveFile;

    public SoundType SoundType
    {
      get { return m_SoundType; }
    }

    /// <summary>
    /// The wave file of a file sound, as a path or a name in the system's SoundFiles folder.
    /// </summary>
    public string WaveFile
    {
      get { return m_WaveFile; }
    }

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      base.ImportXmlAttributes(reader);
      if (reader.HasAttribute("SoundType"))
      {
        m_SoundType = (SoundType)reader.AttrToObj(typeof(SoundType));
      }
      m_WaveFile = reader.AttrToString("WaveFile");
    }
  }
}
