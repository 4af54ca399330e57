// Stand-in for the EGD configuration library's format specification (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How a value of the master symbol table is shown.
  /// </summary>
  public interface IEgdFormatSpecification
  {
    /// <summary>
    /// Adds a named value and returns it (an EgdSymbolEnumerationValue).
    /// </summary>
    object AddEnumeration(string name, int value, string description);
  }
}
