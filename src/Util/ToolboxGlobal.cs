namespace QuataTro.Util
{
  /// <summary>
  /// The values the tool's programs share on this machine.
  /// </summary>
  public static class ToolboxGlobal
  {
    private static ToolboxGlobalValues m_Values = new ToolboxGlobalValues();

    public static ToolboxGlobalValues Values
    {
      get { return m_Values; }
    }
  }
}
