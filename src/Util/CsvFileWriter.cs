namespace QuataTro.Util
{
  /// <summary>
  /// Writes texts as fields of a comma separated file, as CsvFileReader reads them.
  /// </summary>
  public static class CsvFileWriter
  {
    /// <summary>
    /// The text as one field: in double quotes, its quotes doubled, when it holds the separator
    /// or a quote; a null text gives an empty field.
    /// </summary>
    public static string CsvFormat(string text, string separator)
    {
      if (string.IsNullOrEmpty(text))
      {
        return string.Empty;
      }
      if (text.Contains(separator) || text.Contains("\""))
      {
        return "\"" + text.Replace("\"", "\"\"") + "\"";
      }
      return text;
    }
  }
}
