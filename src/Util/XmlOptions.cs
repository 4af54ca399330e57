namespace QuataTro.Util
{
  /// <summary>
  /// How XmlDocWriter writes a document.
  /// </summary>
  public enum XmlOptions
  {
    None,
  }
}
