namespace QuataTro.Automation
{
  /// <summary>
  /// Where a network reaches.
  /// </summary>
  public enum NetworkScope
  {
    Plant,
    Unit,
  }
}
