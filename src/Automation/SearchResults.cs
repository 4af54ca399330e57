using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QuataTro.Automation
{
  /// <summary>
  /// The items a search found, and the text matching that searches and replaces go through.
  /// </summary>
  public class SearchResults : IEnumerable
  {
    #region private data

    private List<ILocatable> m_Found = new List<ILocatable>();

    #endregion

    #region properties

    /// <summary>
    /// The number of items found.
    /// </summary>
    public int Count
    {
      get { return m_Found.Count; }
    }

    /// <summary>
    /// The item found at the given place.
    /// </summary>
    public ILocatable this[int index]
    {
      get { return m_Found[index]; }
    }

    #endregion

    #region methods

    /// <summary>
    /// Adds a found item.
    /// </summary>
    public void Add(ILocatable found)
    {
      m_Found.Add(found);
    }

    public IEnumerator GetEnumerator()
    {
      return m_Found.GetEnumerator();
    }

    /// <summary>
    /// True when the text holds the searched text as howTo asks; case counts only with
    /// SearchOptions.MatchCase.
    /// </summary>
    public static bool SearchString(string searchText, string text, HowToSearch howTo, SearchOptions options)
    {
      return SearchString(searchText, text, howTo, options, false);
    }

    /// <summary>
    /// As the other overload; with ignoreCase the case never counts, as for names.
    /// </summary>
    public static bool SearchString(string searchText, string text, HowToSearch howTo, SearchOptions options, bool ignoreCase)
    {
      if (string.IsNullOrEmpty(searchText) || text == null)
      {
        return false;
      }
      return MakeRegex(searchText, howTo, options, ignoreCase).IsMatch(text);
    }

    /// <summary>
    /// Replaces every match of toBeReplaced in text. Returns false, with newText equal to text,
    /// when nothing matched.
    /// </summary>
    public static bool ReplaceString(string text, out string newText, string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options)
    {
      newText = text;
      if (!SearchString(toBeReplaced, text, howTo, options))
      {
        return false;
      }
      newText = MakeRegex(toBeReplaced, howTo, options, false).Replace(text, (toReplaceWith ?? string.Empty).Replace("$", "$$"));
      return true;
    }

    private static Regex MakeRegex(string searchText, HowToSearch howTo, SearchOptions options, bool ignoreCase)
    {
      string pattern = Regex.Escape(searchText);
      if (howTo == HowToSearch.WholeWord)
      {
        pattern = @"(?<!\w)" + pattern + @"(?!\w)";
      }
      RegexOptions regexOptions = RegexOptions.CultureInvariant;
      if (ignoreCase || (options & SearchOptions.MatchCase) == 0)
      {
        regexOptions |= RegexOptions.IgnoreCase;
      }
      return new Regex(pattern, regexOptions);
    }

    #endregion
  }
}
