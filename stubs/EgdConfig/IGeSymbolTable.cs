// Stand-in for the EGD configuration library's GE symbol table document (GeIndsysNetworkCoe.EgdConfig).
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
