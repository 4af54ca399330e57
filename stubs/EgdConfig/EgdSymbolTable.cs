// Stand-in for the EGD configuration library's symbol table document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's symbol table: the document header only, as callers use no more of it.
  /// </summary>
  public class EgdSymbolTable : EgdXmlDocument, IEgdSymbolTable
  {
    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eSymbolTable; }
    }
  }
}
