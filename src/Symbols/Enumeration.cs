using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A named value of a format specification.
  /// </summary>
  public class Enumeration : SymbolItem, IEnumeration
  {
    private string m_Value;

    /// <summary>
    /// The value as written; publishing needs it to be an integer.
    /// </summary>
    public string Value
    {
      get { return m_Value; }
    }

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      base.ImportXmlAttributes(reader);
      m_Value = reader.AttrToString("Value");
    }
  }
}
