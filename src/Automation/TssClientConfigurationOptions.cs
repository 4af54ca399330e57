namespace QuataTro.Automation
{
  /// <summary>
  /// How a device takes its time from the time synchronisation service.
  /// </summary>
  public enum TssClientConfigurationOptions
  {
    ConnectAsUpdateClient,
    MasterClock,
  }
}
