/*
 * Holds the format specifications of one set, each read from a FormatSpecification element through
 * ImportChild with the set as its parent. Enumerating the set goes over them, and Children gives a
 * copy for locating, searching and export.
 */
using System.Collections;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A set of format specifications.
  /// </summary>
  public class FormatSpecificationSet : SymbolItem, IFormatSpecificationSet
  {
    private List<FormatSpecification> m_Specifications = new List<FormatSpecification>();

    protected override IEnumerable<SymbolItem> Children
    {
      get { return m_Specifications.ToArray(); }
    }

    public IEnumerator GetEnumerator()
    {
      return m_Specifications.GetEnumerator();
    }

    public override bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return ImportChild(reader, this, m_Specifications);
    }
  }
}
