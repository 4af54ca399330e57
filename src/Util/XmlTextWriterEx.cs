/*
 * Builds an XmlDocument in memory from objects that export themselves through IXmlTextWriterEx.
 * m_Current is a cursor: WriteStartElement appends a child and moves into it, and WriteEndElement
 * moves back to the parent, so each start needs a matching end. The constructor writes the root
 * element and the tool version attribute, then has the object export its attributes and then its
 * child elements. Nested objects are written through Export with an element name, which removes an
 * element left empty unless the caller asks to keep it.
 */
using System;
using System.Xml;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Writes an XML document in memory for the objects kept in it (see IXmlTextWriterEx).
  /// </summary>
  public class XmlTextWriterEx : IXmlTextWriterEx
  {
    #region private data

    private XmlDocument m_Document = new XmlDocument();
    /// <summary>
    /// Starts at the document itself, so the first element written becomes the root.
    /// </summary>
    private XmlNode m_Current;

    #endregion

    /// <summary>
    /// A document whose root element holds the object, with the version of this tool.
    /// </summary>
    public XmlTextWriterEx(IXmlSerialize xmlSerializable)
    {
      m_Current = m_Document;
      WriteStartElement(ElementNameOf(xmlSerializable));
      WriteAttr(XmlTextReaderEx2.DocVersionAttribute, XmlDocWriterEx.ConfigToolVersion.ToString());
      Export(xmlSerializable);
      WriteEndElement();
    }

    /// <summary>
    /// The document written.
    /// </summary>
    public XmlDocument Document
    {
      get { return m_Document; }
    }

    /// <summary>
    /// The root element name of an object's document: the XmlElementName field of its class where
    /// it has one, else the class name.
    /// </summary>
    public static string ElementNameOf(object xmlSerializable)
    {
      Type type = xmlSerializable.GetType();
      System.Reflection.FieldInfo field = type.GetField("XmlElementName");
      // A missing or non-string field gives the class name; ControllerDevice's field gives
      // "Controller".
      string name = field == null ? null : field.GetValue(xmlSerializable) as string;
      return string.IsNullOrEmpty(name) ? type.Name : name;
    }

    #region IXmlTextWriterEx Members

    public void WriteStartElement(string elementName)
    {
      m_Current = m_Current.AppendChild(m_Document.CreateElement(elementName));
    }

    public void WriteEndElement()
    {
      m_Current = m_Current.ParentNode;
    }

    public void WriteAttributeString(string name, string value)
    {
      WriteAttr(name, value);
    }

    public void WriteAttr(string name, string value)
    {
      // A null value writes no attribute; the cast needs an open element, so attributes cannot be
      // written before the first WriteStartElement.
      if (value != null)
      {
        ((XmlElement)m_Current).SetAttribute(name, value);
      }
    }

    public void WriteAttr(string name, int value)
    {
      WriteAttr(name, XmlConvert.ToString(value));
    }

    public void WriteAttr(string name, uint value)
    {
      WriteAttr(name, XmlConvert.ToString(value));
    }

    public void WriteAttr(string name, bool value)
    {
      WriteAttr(name, XmlConvert.ToString(value));
    }

    public void WriteAttr(string name, DateTime value)
    {
      // RoundtripKind keeps the value's DateTimeKind, so UTC and local times read back as they
      // were.
      WriteAttr(name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
    }

    public void WriteAttr(string name, Enum value)
    {
      WriteAttr(name, value == null ? null : value.ToString());
    }

    public void Export(IXmlSerialize xmlSerializable)
    {
      xmlSerializable.ExportXmlAttributes(this);
      xmlSerializable.ExportXmlElements(this);
    }

    public void Export(IXmlSerialize xmlSerializable, string elementName)
    {
      Export(xmlSerializable, elementName, false);
    }

    public void Export(IXmlSerialize xmlSerializable, string elementName, bool alwaysWrite)
    {
      // A null object writes nothing, not even an empty element, whatever alwaysWrite says.
      if (xmlSerializable == null)
      {
        return;
      }
      WriteStartElement(elementName);
      // Kept so that, after WriteEndElement returns to the parent, the new element can be checked
      // and removed.
      XmlNode element = m_Current;
      Export(xmlSerializable);
      WriteEndElement();
      // An object that wrote no attributes and no children is dropped; ComponentBase passes true
      // so Protection stays even when empty.
      if (!alwaysWrite && element.Attributes.Count == 0 && !element.HasChildNodes)
      {
        m_Current.RemoveChild(element);
      }
    }

    #endregion
  }
}
