// Stand-in for the EGD configuration library's format specification set list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The format specification sets (EgdFormatSpecificationSet) of a master symbol table with
  /// their configuration extensions.
  /// </summary>
  public interface IEgdFormatSpecificationSetList : IEnumerable
  {
    EgdConfigExtensionCollection ConfigExtensions { get; }
  }
}
