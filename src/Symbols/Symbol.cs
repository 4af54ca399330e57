using System.Globalization;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The languages the descriptions of the system's symbols are written in: the primary one
  /// (English unless the system names another) and the alternate one (none unless named).
  /// </summary>
  public static class Symbol
  {
    private static CultureInfo m_PrimaryLanguage = CultureInfo.GetCultureInfo("en");
    private static CultureInfo m_AlternateLanguage;

    public static CultureInfo PrimaryLanguage
    {
      get { return m_PrimaryLanguage; }
      set { m_PrimaryLanguage = value; }
    }

    public static CultureInfo AlternateLanguage
    {
      get { return m_AlternateLanguage; }
      set { m_AlternateLanguage = value; }
    }
  }
}
