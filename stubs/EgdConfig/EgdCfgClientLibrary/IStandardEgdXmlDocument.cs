// Stand-in for the EGD configuration client library's document header (EgdCfgClientLibrary).

namespace EgdCfgClientLibrary
{
  /// <summary>
  /// The header every EGD configuration document carries.
  /// </summary>
  public interface IStandardEgdXmlDocument
  {
    /// <summary>
    /// Producer id of the node (device) the document belongs to; 0 for the system's documents.
    /// </summary>
    uint ProducerId { get; }

    IEgdTimeSpec ConfigTime { get; }

    EgdConfigDocType DocType { get; }
  }
}
