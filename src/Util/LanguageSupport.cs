using System.Collections.Generic;

namespace QuataTro.Util
{
  /// <summary>
  /// The languages the Software Data Base (SDB) supports, each known there by one letter.
  /// </summary>
  public static class LanguageSupport
  {
    private static Dictionary<string, char> m_SdbLanguageLetters = new Dictionary<string, char>
    {
      { "en", 'E' }, { "de", 'G' }, { "fr", 'F' }, { "es", 'S' }, { "it", 'I' },
      { "pt", 'P' }, { "ru", 'R' }, { "ja", 'J' }, { "zh", 'C' }, { "ko", 'K' },
    };

    /// <summary>
    /// The SDB letter of a language, or 0 when the SDB does not support it.
    /// </summary>
    public static char SdbLanguageLetterFromTwoLetterISOLanguageCode(string twoLetterIsoCode)
    {
      char letter;
      return twoLetterIsoCode != null && m_SdbLanguageLetters.TryGetValue(twoLetterIsoCode.ToLowerInvariant(), out letter) ? letter : (char)0;
    }
  }
}
