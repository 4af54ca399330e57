// Stand-in for the diagram editor's system diagram style: named style values, kept as the user's
// settings and in the system's document.
using System.Collections.Generic;
using QuataTro.Automation;
using QuataTro.DocumentView;
using QuataTro.Util;

namespace QuataTro.GraphicView.Data
{
  /// <summary>
  /// How the system diagram is drawn (stand-in).
  /// </summary>
  public class SystemDiagramStyle : SettingsObject, IDiagramStyle
  {
    private SortedDictionary<string, string> m_Values = new SortedDictionary<string, string>();

    public SystemDiagramStyle()
    {
      m_Values["BackColor"] = "White";
      m_Values["GridSize"] = "8";
    }

    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      foreach (string name in new List<string>(m_Values.Keys))
      {
        if (reader.HasAttribute(name))
        {
          m_Values[name] = reader.AttrToString();
        }
      }
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      foreach (KeyValuePair<string, string> value in m_Values)
      {
        writer.WriteAttr(value.Key, value.Value);
      }
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
    }
  }
}
