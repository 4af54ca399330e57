using System.Globalization;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The languages the descriptions of the system's symbols are written in: the primary one
  /// (English unless the system names another) and the alternate one (none unless named).
  /// </summary>
  public static class Symbol
  {
    private static CultureInfo s_PrimaryLanguage = CultureInfo.GetCultureInfo("en");
    private static CultureInfo s_AlternateLanguage;

    public static CultureInfo PrimaryLanguage
    {
      get { return s_PrimaryLanguage; }
      set { s_PrimaryLanguage = value; }
    }

    public static CultureInfo AlternateLanguage
    {
      get { return s_AlternateLanguage; }
      set { s_AlternateLanguage = value; }
    }
  }
}
