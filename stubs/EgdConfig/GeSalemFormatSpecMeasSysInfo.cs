// Stand-in for the EGD configuration library's measurement systems extension (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The two measurement systems of the format specifications, carried as an extension of the
  /// master symbol table. Public, with a parameterless constructor, so that XmlSerializer takes it.
  /// </summary>
  public class GeSalemFormatSpecMeasSysInfo
  {
    public GeSalemFormatSpecMeasSysInfo()
    {
    }

    public GeSalemFormatSpecMeasSysInfo(string measurementSystem1, string measurementSystem2)
    {
      MeasurementSystem1 = measurementSystem1;
      MeasurementSystem2 = measurementSystem2;
    }

    public string MeasurementSystem1 { get; set; }

    public string MeasurementSystem2 { get; set; }
  }
}
