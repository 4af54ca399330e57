using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The system's sets of format specifications.
  /// </summary>
  public class FormatSpecificationSetList : SymbolList<FormatSpecificationSet>, IFormatSpecificationSetList
  {
    public const string XmlElementName = "FormatSpecifications";

    private string m_SdbMeasurementSystem1;
    private string m_SdbMeasurementSystem2;

    public FormatSpecificationSetList(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "FormatSpecifications.xml"; }
    }

    /// <summary>
    /// The first measurement system the Software Data Base shows.
    /// </summary>
    public string SdbMeasurementSystem1
    {
      get { return m_SdbMeasurementSystem1; }
    }

    /// <summary>
    /// The second measurement system the Software Data Base shows.
    /// </summary>
    public string SdbMeasurementSystem2
    {
      get { return m_SdbMeasurementSystem2; }
    }

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_SdbMeasurementSystem1 = reader.AttrToString("SdbMeasurementSystem1");
      m_SdbMeasurementSystem2 = reader.AttrToString("SdbMeasurementSystem2");
    }
  }
}
