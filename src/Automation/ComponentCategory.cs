namespace QuataTro.Automation
{
  /// <summary>
  /// The kind of a component the system holds.
  /// </summary>
  public enum ComponentCategory
  {
    Device,
    Library,
    Network,
    Tool,
  }
}
