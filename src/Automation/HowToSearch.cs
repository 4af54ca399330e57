namespace QuataTro.Automation
{
  /// <summary>
  /// How a searched text must stand in a text to match.
  /// </summary>
  public enum HowToSearch
  {
    /// <summary>The text holds the searched text anywhere.</summary>
    Contains,
    /// <summary>The text holds the searched text as a whole word.</summary>
    WholeWord,
  }
}
