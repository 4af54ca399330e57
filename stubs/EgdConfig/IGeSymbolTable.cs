// Stand-in for the EGD configuration library's extended symbol table document, a device's symbol
// table with the configuration tool's extensions (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's symbol table with the extensions of the configuration tool.
  /// </summary>
  public interface IGeSymbolTable : IStandardEgdXmlDocument
  {
  }
}
