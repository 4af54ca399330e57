// Stand-in for the EGD configuration library's format specification set list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The format specification sets of a master symbol table, in the order added, with the
  /// configuration extensions that go with them.
  /// </summary>
  public class EgdFormatSpecificationSetList : IEgdFormatSpecificationSetList
  {
    private List<EgdFormatSpecificationSet> m_Sets = new List<EgdFormatSpecificationSet>();
    private EgdConfigExtensionCollection m_ConfigExtensions = new EgdConfigExtensionCollection();

    public EgdConfigExtensionCollection ConfigExtensions
    {
      get { return m_ConfigExtensions; }
    }

    public IEgdFormatSpecificationSet Add(string description)
    {
      EgdFormatSpecificationSet set = new EgdFormatSpecificationSet(description);
      m_Sets.Add(set);
      return set;
    }

    /// <summary>
    /// Replaces the sets and extensions with those of the source.
    /// </summary>
    public void Copy(IEgdFormatSpecificationSetList source)
    {
      m_Sets.Clear();
      foreach (EgdFormatSpecificationSet set in source)
      {
        m_Sets.Add(set);
      }
      m_ConfigExtensions.Clear();
      foreach (EgdConfigExtension extension in source.ConfigExtensions)
      {
        m_ConfigExtensions.Add(extension);
      }
    }

    public IEnumerator GetEnumerator()
    {
      return m_Sets.GetEnumerator();
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("FormatSpecificationSets");
      m_ConfigExtensions.WriteXml(writer);
      foreach (EgdFormatSpecificationSet set in m_Sets)
      {
        set.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_ConfigExtensions.ReadXml(element);
      m_Sets.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "FormatSpecificationSet"))
      {
        m_Sets.Add(EgdFormatSpecificationSet.ReadXml(child));
      }
    }
  }
}
