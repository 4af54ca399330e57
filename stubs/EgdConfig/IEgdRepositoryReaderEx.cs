// Stand-in for the EGD configuration library's repository reader (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Reads the documents of an EGD configuration repository.
  /// </summary>
  public interface IEgdRepositoryReaderEx
  {
    /// <summary>
    /// The device's document; with localCopy only the local repository is read.
    /// </summary>
    IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, string devName, bool localCopy);
  }
}
