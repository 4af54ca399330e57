using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Writes an XML document element by element for the objects kept in it.
  /// </summary>
  public interface IXmlTextWriterEx
  {
    void WriteStartElement(string elementName);

    void WriteEndElement();

    void WriteAttributeString(string name, string value);

    /// <summary>
    /// Writes an attribute of the open element; a null value writes nothing.
    /// </summary>
    void WriteAttr(string name, string value);

    void WriteAttr(string name, int value);

    void WriteAttr(string name, uint value);

    void WriteAttr(string name, bool value);

    void WriteAttr(string name, DateTime value);

    /// <summary>
    /// Writes an enum value by its member name.
    /// </summary>
    void WriteAttr(string name, Enum value);

    /// <summary>
    /// Writes the object's attributes and child elements into the open element.
    /// </summary>
    void Export(IXmlSerialize xmlSerializable);

    /// <summary>
    /// Writes the object as an element of the given name; an element that would be empty is left
    /// out.
    /// </summary>
    void Export(IXmlSerialize xmlSerializable, string elementName);

    /// <summary>
    /// Writes the object as an element of the given name; with alwaysWrite the element is written
    /// even when empty.
    /// </summary>
    void Export(IXmlSerialize xmlSerializable, string elementName, bool alwaysWrite);
  }
}
