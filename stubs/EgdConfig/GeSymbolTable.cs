// Stand-in for the EGD configuration library's extended symbol table document, a device's symbol
// table with the configuration tool's extensions (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's symbol table with the extensions of the configuration tool: the document header only, as callers use no more of it.
  /// </summary>
  public class GeSymbolTable : EgdXmlDocument, IGeSymbolTable
  {
    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eGeSymbolTable; }
    }
  }
}
