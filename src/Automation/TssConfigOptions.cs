namespace QuataTro.Automation
{
  /// <summary>
  /// Which time sources the time synchronisation service uses.
  /// </summary>
  public enum TssConfigOptions
  {
    Selective,
  }
}
