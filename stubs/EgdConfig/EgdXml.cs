// Stand-in for the EGD configuration library's XML helpers (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Writes and reads the attributes of the library's XML documents, culture-invariant. A null
  /// string is left out, and an absent attribute reads as null, false or 0.
  /// </summary>
  internal static class EgdXml
  {
    /// <summary>
    /// A writer of an indented UTF-8 file (no byte order mark).
    /// </summary>
    public static XmlWriter CreateWriter(string fileName)
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.Encoding = new UTF8Encoding(false);
      return XmlWriter.Create(fileName, settings);
    }

    public static void Attr(XmlWriter writer, string name, string value)
    {
      if (value != null)
      {
        writer.WriteAttributeString(name, value);
      }
    }

    public static void Attr(XmlWriter writer, string name, bool value)
    {
      writer.WriteAttributeString(name, XmlConvert.ToString(value));
    }

    public static void Attr(XmlWriter writer, string name, long value)
    {
      writer.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void Attr(XmlWriter writer, string name, double value)
    {
      writer.WriteAttributeString(name, value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static string Str(XmlElement element, string name)
    {
      return element.HasAttribute(name) ? element.GetAttribute(name) : null;
    }

    public static bool Bool(XmlElement element, string name)
    {
      return element.HasAttribute(name) && XmlConvert.ToBoolean(element.GetAttribute(name));
    }

    public static int Int(XmlElement element, string name)
    {
      return element.HasAttribute(name) ? int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
    }

    public static double Double(XmlElement element, string name)
    {
      return element.HasAttribute(name) ? double.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : 0.0;
    }

    /// <summary>
    /// The child elements of the given name, in document order.
    /// </summary>
    public static IEnumerable<XmlElement> Children(XmlElement element, string name)
    {
      foreach (XmlNode node in element.ChildNodes)
      {
        XmlElement child = node as XmlElement;
        if (child != null && child.Name == name)
        {
          yield return child;
        }
      }
    }

    /// <summary>
    /// The first child element of the given name; null when there is none.
    /// </summary>
    public static XmlElement Child(XmlElement element, string name)
    {
      foreach (XmlElement child in Children(element, name))
      {
        return child;
      }
      return null;
    }
  }
}
