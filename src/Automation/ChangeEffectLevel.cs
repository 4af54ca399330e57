namespace QuataTro.Automation
{
  /// <summary>
  /// What a change brings about, in rising order of weight.
  /// </summary>
  public enum ChangeEffectLevel
  {
    None,
    NoChange = None,
    NoEffect = None,
    ChangesNothing = None,
    ClearMatches,
    Layout,
    AffectsProductExports,
    SaveAs,
    ReloadRequired,
    High,
    ForceRestart,
  }
}
