namespace QuataTro.Automation
{
  /// <summary>
  /// A sound alarms can play.
  /// </summary>
  public interface ISoundDefinition
  {
    SoundType SoundType { get; }

    string WaveFile { get; }
  }
}
