using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Options of a search.
  /// </summary>
  [Flags]
  public enum SearchOptions
  {
    None = 0,
    /// <summary>Upper and lower case must match.</summary>
    MatchCase = 1,
    /// <summary>The item may be edited before it is replaced.</summary>
    AllowEditBeforeReplacement = 2,
  }
}
