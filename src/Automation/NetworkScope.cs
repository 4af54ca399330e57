namespace QuataTro.Automation
{
  /// <summary>
  /// Where a network reaches.
  /// </summary>
  public enum NetworkScope
  {
    /// <summary>The plant data highway, that the workstations share.</summary>
    Plant,
    /// <summary>A unit's own network, between its controllers.</summary>
    Unit,
  }
}
