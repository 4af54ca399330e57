/*
 * Wraps System.Version so that a tool version can be parsed from a bare number and compared with a
 * missing build or revision counted as zero. CompareTo, Equals and GetHashCode all go through
 * Normalized, so they agree with each other.
 */
using System;

namespace QuataTro.Util
{
  /// <summary>
  /// A version number of the tool, major.minor[.build[.revision]], compared part by part.
  /// </summary>
  public class Version : IComparable
  {
    private System.Version m_Version;

    private Version(System.Version version)
    {
      m_Version = version;
    }

    public static Version Parse(string version)
    {
      string text = version.Trim();
      // A bare major number such as "3" becomes "3.0", since System.Version.Parse needs at least
      // two parts.
      if (text.IndexOf('.') < 0)
      {
        text += ".0";
      }
      return new Version(System.Version.Parse(text));
    }

    public int CompareTo(object obj)
    {
      Version other = obj as Version;
      return other == null ? 1 : Normalized(m_Version).CompareTo(Normalized(other.m_Version));
    }

    public override bool Equals(object obj)
    {
      return obj is Version && CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
      return Normalized(m_Version).GetHashCode();
    }

    public override string ToString()
    {
      return m_Version.ToString();
    }

    public static bool operator >(Version a, Version b)
    {
      return a.CompareTo(b) > 0;
    }

    public static bool operator <(Version a, Version b)
    {
      return a.CompareTo(b) < 0;
    }

    private static System.Version Normalized(System.Version v)
    {
      return new System.Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
    }
  }
}
