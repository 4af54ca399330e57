namespace QuataTro.Util
{
  /// <summary>
  /// The version this tool writes into its documents.
  /// </summary>
  public static class XmlDocWriterEx
  {
    /// <summary>
    /// The version of this library.
    /// </summary>
    public static Version ConfigToolVersion
    {
      get { return Version.Parse(typeof(XmlDocWriterEx).Assembly.GetName().Version.ToString()); }
    }
  }
}
