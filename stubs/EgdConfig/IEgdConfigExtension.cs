// Stand-in for the EGD configuration library's configuration extension (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Data a tool adds to a document under its own namespace, kept as XML text.
  /// </summary>
  public interface IEgdConfigExtension
  {
    string InnerXml { get; set; }
  }
}
