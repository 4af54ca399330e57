using System;

namespace QuataTro.Util
{
  /// <summary>
  /// CsvFileWriter
  /// </summary>
  public static class CsvFileWriter
  {
    public static string CsvFormat(string text, string separator)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
