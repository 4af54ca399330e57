/*
 * Walks an XmlDocument held in memory with one cursor node, which FirstChild, NextChild, Import
 * and MoveTo move. It also remembers an attribute name, which HasAttribute sets and the
 * parameterless AttrTo methods reuse. Import hands the current element to an IXmlSerialize object,
 * first its attributes and then each child element, and then returns to that element so the
 * caller's walk can continue. Attribute texts are converted with the invariant culture, and a
 * conversion failure becomes a GEException that names the element and attribute. Close drops the
 * document and the cursor.
 */
using System;
using System.Globalization;
using System.Xml;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Reads an XML document held in memory for the objects kept in it (see IXmlTextReaderEx).
  /// </summary>
  public class XmlTextReaderEx2 : IXmlTextReaderEx
  {
    #region private data

    /// <summary>
    /// The attribute that holds the version of the tool that wrote the document.
    /// </summary>
    public const string DocVersionAttribute = "DocVersion";

    private XmlDocument m_Document;
    /// <summary>
    /// Starts at the document node itself, so the first FirstChild call lands on the root element.
    /// </summary>
    private XmlNode m_Current;
    /// <summary>
    /// Set by HasAttribute and cleared by every move, so a parameterless AttrTo call reads the name
    /// last tested on the current node.
    /// </summary>
    private string m_CurrentAttribute;
    /// <summary>
    /// May be null; messages then go only to the trace.
    /// </summary>
    private IErrorContext m_ErrorContext;

    #endregion

    #region C'tors

    /// <summary>
    /// A reader standing before the root element of the document.
    /// </summary>
    public XmlTextReaderEx2(XmlDocument document, IErrorContext errorContext)
    {
      m_Document = document;
      m_Current = document;
      m_ErrorContext = errorContext;
    }

    /// <summary>
    /// Opens the document file; the reader stands before its root element.
    /// </summary>
    public static XmlTextReaderEx2 Create(string fileName)
    {
      XmlDocument document = new XmlDocument();
      document.Load(fileName);
      return new XmlTextReaderEx2(document, null);
    }

    #endregion

    #region properties

    public string Name
    {
      get { return m_Current.Name; }
    }

    public string DocVersion
    {
      get
      {
        XmlElement root = m_Document.DocumentElement;
        // Reads the root element whatever the cursor's position, so it works before FirstChild has
        // been called.
        return root != null && root.HasAttribute(DocVersionAttribute) ? root.GetAttribute(DocVersionAttribute) : null;
      }
    }

    #endregion

    #region attributes

    public bool HasAttribute(string attributeName)
    {
      m_CurrentAttribute = attributeName;
      XmlElement element = m_Current as XmlElement;
      return element != null && element.HasAttribute(attributeName);
    }

    public string AttrToString()
    {
      return AttrToString(m_CurrentAttribute);
    }

    /// <summary>
    /// The attribute's text, or null when the element has no such attribute.
    /// </summary>
    public string AttrToString(string attributeName)
    {
      // Goes through HasAttribute, so this call also sets the remembered attribute name.
      return HasAttribute(attributeName) ? ((XmlElement)m_Current).GetAttribute(attributeName) : null;
    }

    public int AttrToInt32()
    {
      return AttrToInt32(m_CurrentAttribute);
    }

    public int AttrToInt32(string attributeName)
    {
      return (int)AttrToObj(attributeName, typeof(int));
    }

    public uint AttrToUInt32(string attributeName)
    {
      return (uint)AttrToObj(attributeName, typeof(uint));
    }

    public bool AttrToBoolean()
    {
      return AttrToBoolean(m_CurrentAttribute);
    }

    public bool AttrToBoolean(string attributeName)
    {
      return (bool)AttrToObj(attributeName, typeof(bool));
    }

    public DateTime AttrToDateTime(string attributeName)
    {
      return (DateTime)AttrToObj(attributeName, typeof(DateTime));
    }

    public object AttrToObj(Type type)
    {
      return AttrToObj(m_CurrentAttribute, type);
    }

    /// <summary>
    /// The attribute as a value of the given type. A missing attribute or a text that is not such
    /// a value throws GEExceptionResources.InvalidFormat.
    /// </summary>
    public object AttrToObj(string attributeName, Type type)
    {
      string text = AttrToString(attributeName);
      try
      {
        if (text == null)
        {
          // A missing attribute is raised as a FormatException so that it ends in the same
          // InvalidFormat error as a malformed text.
          throw new FormatException();
        }
        if (type.IsEnum)
        {
          // Enum.Parse matches names case-sensitively and also accepts numeric text such as "2".
          return Enum.Parse(type, text);
        }
        if (type == typeof(bool))
        {
          // Lower-casing lets "True" pass, since XmlConvert.ToBoolean accepts only true, false, 1
          // and 0.
          return XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
        }
        if (type == typeof(DateTime))
        {
          // RoundtripKind keeps the kind the text carries: a trailing Z gives Utc, an offset gives
          // Local, and neither gives Unspecified.
          return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
        }
        // With the invariant culture "1.5" parses the same on every machine; for int, "12" gives
        // 12 and "12x" throws a FormatException.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
      }
      catch (Exception ex)
      {
        // Only conversion failures are wrapped; any other exception is rethrown unchanged.
        if (ex is FormatException || ex is ArgumentException || ex is OverflowException || ex is InvalidCastException)
        {
          // The detail names the current element and the attribute, for example Controller/@size =
          // "abc".
          throw new GEException(GEExceptionResources.InvalidFormat, ex,
            string.Format(CultureInfo.InvariantCulture, "{0}/@{1} = \"{2}\"", Name, attributeName, text));
        }
        throw;
      }
    }

    #endregion

    #region elements

    public string FirstChild()
    {
      // Skips text, comments and other nodes that are not elements; with no element child the
      // cursor stays where it is and null is returned.
      for (XmlNode child = m_Current.FirstChild; child != null; child = child.NextSibling)
      {
        if (child is XmlElement)
        {
          MoveTo(child);
          return child.Name;
        }
      }
      return null;
    }

    public string NextChild()
    {
      for (XmlNode sibling = m_Current.NextSibling; sibling != null; sibling = sibling.NextSibling)
      {
        if (sibling is XmlElement)
        {
          MoveTo(sibling);
          return sibling.Name;
        }
      }
      // With no further sibling the cursor climbs to the parent, so calling NextChild until it
      // returns null ends back on the element whose children were walked.
      if (m_Current.ParentNode != null)
      {
        MoveTo(m_Current.ParentNode);
      }
      return null;
    }

    public object Import(IXmlSerialize xmlSerializable)
    {
      // Saved because ImportXmlElement may move the cursor anywhere inside the child; the final
      // MoveTo returns to this element.
      XmlNode element = m_Current;
      m_CurrentAttribute = null;
      xmlSerializable.ImportXmlAttributes(this);
      for (XmlNode child = element.FirstChild; child != null; child = child.NextSibling)
      {
        if (child is XmlElement)
        {
          MoveTo(child);
          if (!xmlSerializable.ImportXmlElement(this))
          {
            // Returns to the child before skipping it, so the message names the child even if the
            // refused import moved the cursor.
            MoveTo(child);
            SkipUnrecognizedElement(xmlSerializable.GetType().Name);
          }
        }
      }
      MoveTo(element);
      return xmlSerializable;
    }

    public void SkipUnrecognizedElement(string ownerName)
    {
      string message = string.Format(CultureInfo.InvariantCulture, GEExceptionResources.UnrecognizedElementSkipped, ownerName, Name);
      GeTrace.WriteLineIf(GeTrace.TraceWarning, message);
      if (m_ErrorContext != null)
      {
        // Reported as informational, and the import loop goes on with the next sibling.
        m_ErrorContext.ReportError((Locator)null, ErrorType.Informational, message);
      }
    }

    /// <summary>
    /// Tells that the document holds another class's element than the one expected.
    /// </summary>
    public void ReportIncorrectClassType(string foundElement, string expectedElement, Type readerType)
    {
      string message = string.Format(CultureInfo.InvariantCulture, GEExceptionResources.IncorrectClassType, readerType.Name, expectedElement, foundElement);
      GeTrace.WriteLineIf(GeTrace.TraceError, message);
      if (m_ErrorContext != null)
      {
        m_ErrorContext.ReportError((Locator)null, ErrorType.Error, message);
      }
    }

    public void Close()
    {
      // Clears both references, so the reader is not used after this.
      m_Current = null;
      m_Document = null;
    }

    private void MoveTo(XmlNode node)
    {
      m_Current = node;
      m_CurrentAttribute = null;
    }

    #endregion
  }
}
