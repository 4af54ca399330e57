using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace QuataTro.Util
{
  /// <summary>
  /// Offers a property editor the neutral languages a system can use, only those the Software
  /// Data Base supports while it is enabled; the alternate language may also be none.
  /// </summary>
  public class LanguageSelectConvertor : TypeConverter
  {
    private bool m_SdbEnabled;
    private bool m_IsAlternateLanguage;

    public LanguageSelectConvertor(bool sdbEnabled, bool isAlternateLanguage)
    {
      m_SdbEnabled = sdbEnabled;
      m_IsAlternateLanguage = isAlternateLanguage;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      List<CultureInfo> languages = new List<CultureInfo>();
      if (m_IsAlternateLanguage)
      {
        languages.Add(null);
      }
      foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
      {
        if (culture.Name.Length > 0
          && (!m_SdbEnabled || LanguageSupport.SdbLanguageLetterFromTwoLetterISOLanguageCode(culture.TwoLetterISOLanguageName) != 0))
        {
          languages.Add(culture);
        }
      }
      return new StandardValuesCollection(languages);
    }
  }
}
