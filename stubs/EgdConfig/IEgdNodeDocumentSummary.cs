// Stand-in for the EGD configuration library's node document summary (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// One document of a node summary: its type and times.
  /// </summary>
  public interface IEgdNodeDocumentSummary
  {
    EgdConfigDocType DocType { get; }

    IEgdTimeSpec CfgTime { get; set; }

    /// <summary>
    /// When the document's file was last written.
    /// </summary>
    IEgdTimeSpec ModifiedTime { get; set; }
  }
}
