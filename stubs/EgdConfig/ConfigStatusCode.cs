// Stand-in for the EGD configuration library's status codes (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What the last call of a repository, client or document accessor ended with.
  /// </summary>
  public enum ConfigStatusCode
  {
    eCfgNoError,
    /// <summary>A document or device could not be deleted.</summary>
    eCfgReposDeleteDocFailed,
    /// <summary>A document could not be read, written or found.</summary>
    eCfgReposGeneralError,
    /// <summary>The server's repository is too old to answer.</summary>
    eCfgReposTooOldDocReg,
    /// <summary>The document asked for is unchanged since the config time given; nothing was sent.</summary>
    eCfgReposUnchangedDocReg,
    /// <summary>The server's folder could not be reached.</summary>
    eCfgServCouldNotOpenPath,
    /// <summary>The server refused or failed the request.</summary>
    eCfgServGeneralError,
  }
}
