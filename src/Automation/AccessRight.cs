namespace QuataTro.Automation
{
  /// <summary>
  /// A right that Protection grants or refuses.
  /// </summary>
  public enum AccessRight
  {
    /// <summary>Writing values.</summary>
    Write,
    /// <summary>Writing everything, users and roles included.</summary>
    FullWrite,
    /// <summary>Changing the configuration's layout.</summary>
    Configuration,
    /// <summary>Adding, deleting and changing the system's components.</summary>
    xImplementation,
  }
}
