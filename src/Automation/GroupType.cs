namespace QuataTro.Automation
{
  /// <summary>
  /// What a group holds; the names in one line are one kind written two ways.
  /// </summary>
  public enum GroupType
  {
    /// <summary>A group the user made in the system.</summary>
    System,
    User = System,
    Job = System,
    /// <summary>A group holding devices.</summary>
    Device,
    Devices = Device,
    /// <summary>A group holding tools.</summary>
    Tool,
    Tools = Tool,
    Component = Tool,
    /// <summary>A group holding library containers.</summary>
    Library,
    LibraryContainer = Library,
  }
}
