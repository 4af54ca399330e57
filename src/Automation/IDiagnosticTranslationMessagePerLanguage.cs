namespace QuataTro.Automation
{
  /// <summary>
  /// One diagnostic message in one language.
  /// </summary>
  public interface IDiagnosticTranslationMessagePerLanguage : IXmlSerialize
  {
    string MessageText { get; set; }
  }
}
