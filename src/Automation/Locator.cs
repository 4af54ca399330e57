using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The path of an item down the system tree: one ID a level, each ID written "Type:Name".
  /// Each Location property makes a new locator, which its callers extend in place.
  /// </summary>
  public class Locator
  {
    #region private data

    private List<string> m_IDs = new List<string>();

    #endregion

    #region C'tors

    public Locator()
    {
    }

    public Locator(string locatorId)
    {
      m_IDs.Add(locatorId);
    }

    #endregion

    #region properties

    /// <summary>
    /// The ID at the given level.
    /// </summary>
    public string this[int index]
    {
      get { return m_IDs[index]; }
    }

    /// <summary>
    /// The number of levels.
    /// </summary>
    public int Count
    {
      get { return m_IDs.Count; }
    }

    /// <summary>
    /// The locator itself.
    /// </summary>
    public Locator Location
    {
      get { return this; }
    }

    #endregion

    #region methods

    /// <summary>
    /// Extends this locator one level deeper, in place, and returns it.
    /// </summary>
    public Locator Add(string locatorId)
    {
      m_IDs.Add(locatorId);
      return this;
    }

    /// <summary>
    /// True when the given locator lies inside this one: this locator's IDs begin it.
    /// </summary>
    public bool Contains(Locator locator)
    {
      if (locator == null || locator.Count < Count)
      {
        return false;
      }
      for (int i = 0; i < Count; i++)
      {
        if (m_IDs[i] != locator.m_IDs[i])
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// The type part of the ID at the given level (before the first colon).
    /// </summary>
    public string IDTypeName(int index)
    {
      string id = m_IDs[index];
      int colon = id.IndexOf(':');
      return colon < 0 ? id : id.Substring(0, colon);
    }

    /// <summary>
    /// The name part of the ID at the given level (after the first colon).
    /// </summary>
    public string IDInstanceName(int index)
    {
      string id = m_IDs[index];
      int colon = id.IndexOf(':');
      return colon < 0 ? string.Empty : id.Substring(colon + 1);
    }

    public override bool Equals(object obj)
    {
      Locator other = obj as Locator;
      return !object.ReferenceEquals(other, null) && other.Count == Count && Contains(other);
    }

    public override int GetHashCode()
    {
      return string.Join("/", m_IDs.ToArray()).GetHashCode();
    }

    public override string ToString()
    {
      return string.Join("/", m_IDs.ToArray());
    }

    public static bool operator ==(Locator a, Locator b)
    {
      return object.ReferenceEquals(a, null) ? object.ReferenceEquals(b, null) : a.Equals(b);
    }

    public static bool operator !=(Locator a, Locator b)
    {
      return !(a == b);
    }

    #endregion
  }
}
