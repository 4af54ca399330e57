// Stand-in for the EGD configuration library's device profile document (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.Collections.Generic;
using System.Xml;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What a device is and can do on EGD, as named values.
  /// </summary>
  public class EgdProfile : EgdXmlDocument, IEgdProfile
  {
    private SortedDictionary<string, string> m_Properties = new SortedDictionary<string, string>(StringComparer.Ordinal);

    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eProfile; }
    }

    public IDictionary<string, string> Properties
    {
      get { return m_Properties; }
    }

    /// <summary>
    /// True when the other profile describes the same node the same way: equal name and values.
    /// Producer ids and times are not compared.
    /// </summary>
    public bool EqualToOther(EgdProfile other)
    {
      if (other == null || !string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase)
          || m_Properties.Count != other.m_Properties.Count)
      {
        return false;
      }
      foreach (KeyValuePair<string, string> property in m_Properties)
      {
        string otherValue;
        if (!other.m_Properties.TryGetValue(property.Key, out otherValue) || otherValue != property.Value)
        {
          return false;
        }
      }
      return true;
    }

    internal override void WriteContent(XmlWriter writer)
    {
      foreach (KeyValuePair<string, string> property in m_Properties)
      {
        writer.WriteStartElement("Property");
        EgdXml.Attr(writer, "name", property.Key);
        EgdXml.Attr(writer, "value", property.Value);
        writer.WriteEndElement();
      }
    }

    internal override void ReadContent(XmlElement root)
    {
      m_Properties.Clear();
      foreach (XmlElement element in EgdXml.Children(root, "Property"))
      {
        m_Properties[element.GetAttribute("name")] = EgdXml.Str(element, "value");
      }
    }
  }
}
