/*
 * Holds one format specification: the attributes give its measurement system, units, engineering
 * range and precision, and each child element named Enumeration becomes one of its named values.
 * ImportChild reads those children and makes this specification their parent. Because the
 * enumerations are also its Children, finding, searching and export all descend into them.
 */
using System.Collections;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// How a value is shown: its measurement system, units, range, precision and, for a state, its
  /// named values.
  /// </summary>
  public class FormatSpecification : SymbolItem, IFormatSpecification
  {
    #region private data

    private string m_MeasurementSystem;
    private string m_UnitsDisplayString;
    private double m_EngineeringMin;
    private double m_EngineeringMax;
    private int m_Precision;
    /// <summary>
    /// Empty until the import reads Enumeration elements; HasEnumerations turns true with the first
    /// one.
    /// </summary>
    private List<Enumeration> m_Enumerations = new List<Enumeration>();

    #endregion

    #region IFormatSpecification Members

    public string MeasurementSystem
    {
      get { return m_MeasurementSystem; }
    }

    public string UnitsDisplayString
    {
      get { return m_UnitsDisplayString; }
    }

    public double EngineeringMin
    {
      get { return m_EngineeringMin; }
    }

    public double EngineeringMax
    {
      get { return m_EngineeringMax; }
    }

    public int Precision
    {
      get { return m_Precision; }
    }

    public bool HasEnumerations
    {
      get { return m_Enumerations.Count > 0; }
    }

    public IEnumerable Enumerations
    {
      get { return m_Enumerations; }
    }

    #endregion

    protected override IEnumerable<SymbolItem> Children
    {
      // ToArray hands out a copy, so walking the children is not tied to the list itself.
      get { return m_Enumerations.ToArray(); }
    }

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      base.ImportXmlAttributes(reader);
      m_MeasurementSystem = reader.AttrToString("MeasurementSystem");
      // The document's attribute is named Units, not UnitsDisplayString.
      m_UnitsDisplayString = reader.AttrToString("Units");
      // Read through AttrToObj with the type double, then unboxed.
      m_EngineeringMin = (double)reader.AttrToObj("EngineeringMin", typeof(double));
      m_EngineeringMax = (double)reader.AttrToObj("EngineeringMax", typeof(double));
      m_Precision = reader.AttrToInt32("Precision");
    }

    public override bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      // Only an element named Enumeration is read; any other returns false.
      return ImportChild(reader, this, m_Enumerations);
    }

    #endregion
  }
}
