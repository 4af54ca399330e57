// Stand-in for the EGD configuration library's format specification set (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A named group of format specifications.
  /// </summary>
  public interface IEgdFormatSpecificationSet
  {
    /// <summary>
    /// Adds a format specification (an EgdFormatSpecification) and returns it.
    /// </summary>
    IEgdFormatSpecification Add(string name, string measurementSystem, string unitsDisplayString, double engineeringMin, double engineeringMax, int precision);
  }
}
