namespace QuataTro.Automation
{
  /// <summary>
  /// How an HMI screen file on a workstation stands against the master copy; the names in one line are one status written two ways.
  /// </summary>
  public enum HmiScreenFileStatus
  {
    Unknown,
    NotThere,
    LocalThereNoMaster,
    MasterThereNoLocal,
    LocalOutOfDate,
    LocalReady,
    NONEXISTENT = NotThere,
    LOCAL_BUT_NO_MASTER = LocalThereNoMaster,
    MASTER_BUT_NO_LOCAL = MasterThereNoLocal,
    OUT_OF_DATE = LocalOutOfDate,
    UP_TO_DATE = LocalReady,
  }
}
