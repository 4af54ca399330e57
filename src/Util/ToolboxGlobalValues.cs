using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace QuataTro.Util
{
  /// <summary>
  /// Named values that the tool's programs share, kept by Save in a file of this machine's user
  /// and brought back by Load.
  /// </summary>
  public class ToolboxGlobalValues
  {
    private Dictionary<string, string> m_Values = new Dictionary<string, string>();

    /// <summary>
    /// The file the values are kept in.
    /// </summary>
    public static string FileName
    {
      get { return Path.Combine(SettingsObject.SettingsFolder, "ToolboxGlobalValues.xml"); }
    }

    /// <summary>
    /// A value as text; null when it is not set.
    /// </summary>
    public object this[string key]
    {
      get
      {
        string value;
        return m_Values.TryGetValue(key, out value) ? value : null;
      }
      set { m_Values[key] = value == null ? null : value.ToString(); }
    }

    /// <summary>
    /// Brings back the kept values; a value set in this program since it started stays.
    /// </summary>
    public void Load()
    {
      if (!File.Exists(FileName))
      {
        return;
      }
      XmlDocument document = new XmlDocument();
      document.Load(FileName);
      foreach (XmlElement value in document.DocumentElement.SelectNodes("Value"))
      {
        string key = value.GetAttribute("Key");
        if (!m_Values.ContainsKey(key))
        {
          m_Values[key] = value.GetAttribute("Text");
        }
      }
    }

    /// <summary>
    /// Keeps the values.
    /// </summary>
    public void Save()
    {
      XmlDocument document = new XmlDocument();
      XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("ToolboxGlobalValues"));
      foreach (KeyValuePair<string, string> pair in m_Values)
      {
        if (pair.Value != null)
        {
          XmlElement value = (XmlElement)root.AppendChild(document.CreateElement("Value"));
          value.SetAttribute("Key", pair.Key);
          value.SetAttribute("Text", pair.Value);
        }
      }
      Directory.CreateDirectory(SettingsObject.SettingsFolder);
      document.Save(FileName);
    }
  }
}
