namespace QuataTro.Automation
{
  /// <summary>
  /// Whether the local EGD repository and the configuration server hold the same documents.
  /// </summary>
  public enum CfgRepositoryEquality
  {
    Different,
    Same,
    Unknown,
  }
}
