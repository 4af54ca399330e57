namespace QuataTro.Automation
{
  /// <summary>
  /// Tells how the local EGD repository stands against the configuration server.
  /// </summary>
  public interface IRepositoryStatus
  {
    /// <summary>
    /// Whether the local repository and the server hold the same documents; Unknown when the
    /// server is disabled, offline or unreachable.
    /// </summary>
    CfgRepositoryEquality RepositoryEqualsCfgServer { get; }

    /// <summary>
    /// True when the server is enabled and online but lacks the system's master symbol table.
    /// </summary>
    bool MasterSymboltableAbsentFromEgdCfgServer { get; }
  }
}
