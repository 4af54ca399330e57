namespace QuataTro.Util
{
  /// <summary>
  /// Names folders as other machines reach them.
  /// </summary>
  public static class ShareNameUtils
  {
    /// <summary>
    /// The share that covers the folder. This machine shares no folders, so the folder itself is
    /// its own name.
    /// </summary>
    public static string GetDirectoryShareName(string directory)
    {
      return directory;
    }
  }
}
