using System.Collections;
using System.Collections.Generic;
using System.IO;
using QuataTro.Automation;
using QuataTro.Util;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// One of the system's symbol lists, kept as its own document in the system's working
  /// directory: the items, each an element named after its class.
  /// </summary>
  public class SymbolList<T> : ILocatable, IXmlSerialize, IEnumerable where T : SymbolItem, new()
  {
    #region private data

    private ISystem m_System;
    private string m_FileName;
    private List<T> m_Items = new List<T>();

    #endregion

    protected SymbolList(ISystem system, string fileName)
    {
      m_System = system;
      m_FileName = fileName;
    }

    #region properties

    /// <summary>
    /// The item of that name, or null.
    /// </summary>
    public T this[string name]
    {
      get { return m_Items.Find(delegate(T item) { return item.Name == name; }); }
    }

    #endregion

    #region methods

    public bool Contains(string name)
    {
      return this[name] != null;
    }

    public IEnumerator GetEnumerator()
    {
      return m_Items.GetEnumerator();
    }

    /// <summary>
    /// Reads the list's document from the system's working directory; a missing document leaves
    /// the list empty.
    /// </summary>
    public void Open()
    {
      m_Items.Clear();
      XmlDocReader.ReadFile(Path.Combine(m_System.WorkingDirectory, m_FileName), null, this);
    }

    #endregion

    #region ILocatable Members

    public string LocatorID
    {
      get { return GetType().Name + ":" + m_System.Name; }
    }

    public Locator Location
    {
      get { return m_System.Location.Add(LocatorID); }
    }

    public ILocatable Find(Locator loc, int index)
    {
      if (loc[index] != LocatorID)
      {
        return null;
      }
      return index + 1 == loc.Count ? this : SymbolItem.FindAmong(m_Items, loc, index + 1);
    }

    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      return SymbolItem.SearchAmong(m_Items, searchText, howTo, options, results);
    }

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
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return SymbolItem.ImportChild(reader, this, m_Items);
    }

    public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      foreach (T item in m_Items)
      {
        writer.Export(item, typeof(T).Name, true);
      }
    }

    #endregion
  }
}
