using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Reads an XML document element by element for the objects kept in it. Attribute reads are
  /// made on the element the reader stands on; the read without a name reads the attribute last
  /// asked for by HasAttribute or a named read.
  /// </summary>
  public interface IXmlTextReaderEx
  {
    /// <summary>
    /// The name of the element the reader stands on.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// The version of the tool that wrote the document.
    /// </summary>
    string DocVersion { get; }

    bool HasAttribute(string attributeName);

    string AttrToString();

    string AttrToString(string attributeName);

    int AttrToInt32();

    int AttrToInt32(string attributeName);

    uint AttrToUInt32(string attributeName);

    bool AttrToBoolean();

    bool AttrToBoolean(string attributeName);

    DateTime AttrToDateTime(string attributeName);

    /// <summary>
    /// The current attribute as a value of the given type (an enum by its member name).
    /// </summary>
    object AttrToObj(Type type);

    object AttrToObj(string attributeName, Type type);

    /// <summary>
    /// Moves to the first child element and returns its name; null, without moving, when there
    /// is none.
    /// </summary>
    string FirstChild();

    /// <summary>
    /// Moves to the next sibling element and returns its name; at the last one, moves back to the
    /// parent and returns null.
    /// </summary>
    string NextChild();

    /// <summary>
    /// Reads the element the reader stands on into the object: its attributes, then each child
    /// element. Returns the object.
    /// </summary>
    object Import(IXmlSerialize xmlSerializable);

    /// <summary>
    /// Passes over an element that its owner does not know.
    /// </summary>
    void SkipUnrecognizedElement(string ownerName);
  }
}
