using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A named item of one of the system's symbol lists, with a description in the primary and the
  /// alternate language, kept as an element of the list's document.
  /// </summary>
  public class SymbolItem : ILocatable, IXmlSerialize
  {
    #region private data

    private ILocatable m_Parent;
    private string m_Name;
    private string m_Description;
    private string m_DescriptionAlt;

    #endregion

    #region properties

    public string Name
    {
      get { return m_Name; }
    }

    public string Description
    {
      get { return m_Description; }
    }

    public string DescriptionAlt
    {
      get { return m_DescriptionAlt; }
    }

    /// <summary>
    /// The items this one holds.
    /// </summary>
    protected virtual IEnumerable<SymbolItem> Children
    {
      get { return new SymbolItem[0]; }
    }

    #endregion

    #region ILocatable Members

    public string LocatorID
    {
      get { return GetType().Name + ":" + m_Name; }
    }

    public Locator Location
    {
      get { return m_Parent == null ? new Locator(LocatorID) : m_Parent.Location.Add(LocatorID); }
    }

    public ILocatable Find(Locator loc, int index)
    {
      if (loc[index] != LocatorID)
      {
        return null;
      }
      return index + 1 == loc.Count ? this : FindAmong(Children, loc, index + 1);
    }

    /// <summary>
    /// Searches the name and both descriptions, then the items held.
    /// </summary>
    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      bool found = false;
      if (SearchResults.SearchString(searchText, m_Name, howTo, options)
        || SearchResults.SearchString(searchText, m_Description, howTo, options)
        || SearchResults.SearchString(searchText, m_DescriptionAlt, howTo, options))
      {
        results.Add(this);
        found = true;
      }
      return SearchAmong(Children, searchText, howTo, options, results) || found;
    }

    /// <summary>
    /// Symbols are edited in their own editors, not replaced here.
    /// </summary>
    public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      undoRecord = null;
      changeEffect = ChangeEffectLevel.None;
      return false;
    }

    #endregion

    #region IXmlSerialize Members

    public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_Name = reader.AttrToString("Name");
      m_Description = reader.AttrToString("Description");
      m_DescriptionAlt = reader.AttrToString("DescriptionAlt");
    }

    public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("Name", m_Name);
      writer.WriteAttr("Description", m_Description);
      writer.WriteAttr("DescriptionAlt", m_DescriptionAlt);
    }

    public virtual void ExportXmlElements(IXmlTextWriterEx writer)
    {
      foreach (SymbolItem child in Children)
      {
        writer.Export(child, child.GetType().Name, true);
      }
    }

    #endregion

    /// <summary>
    /// The item at the given level of the locator among the items, or one that item holds.
    /// </summary>
    internal static ILocatable FindAmong(IEnumerable<SymbolItem> items, Locator loc, int index)
    {
      foreach (SymbolItem item in items)
      {
        ILocatable found = item.Find(loc, index);
        if (found != null)
        {
          return found;
        }
      }
      return null;
    }

    /// <summary>
    /// Searches each of the items; true when any matched.
    /// </summary>
    internal static bool SearchAmong(IEnumerable<SymbolItem> items, string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      bool found = false;
      foreach (SymbolItem item in items)
      {
        found |= item.Search(searchText, howTo, options, results);
      }
      return found;
    }

    /// <summary>
    /// Reads a child element of the given type into the list when the reader stands on one.
    /// </summary>
    internal static bool ImportChild<T>(IXmlTextReaderEx reader, ILocatable parent, List<T> children) where T : SymbolItem, new()
    {
      if (reader.Name != typeof(T).Name)
      {
        return false;
      }
      T child = new T();
      ((SymbolItem)child).m_Parent = parent;
      reader.Import(child);
      children.Add(child);
      return true;
    }
  }
}
