namespace QuataTro.Automation
{
  /// <summary>
  /// What a sound plays.
  /// </summary>
  public enum SoundType
  {
    /// <summary>A wave file.</summary>
    File,
    /// <summary>A sound of the workstation itself.</summary>
    System,
  }
}
