using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's translations of the products' diagnostic messages.
  /// </summary>
  public interface IDiagnosticTranslationsList : ILocatable, IXmlSerialize
  {
    ISystem System { get; }

    DateTime DateTimeLastChanged { set; }

    bool DiagnosticTranslationsChanged { set; }

    bool GetProductMessage(string type, int messageId, out string messageText);

    void AddLanguageToSupportedLanguagesDict(string language);

    void Open();

    void Save();

    /// <summary>
    /// Imports the translations of a CSV file; returns the number of rows imported and reports
    /// each bad row.
    /// </summary>
    int Import(string file, IErrorContext errorContext);

    /// <summary>
    /// Exports the translations of one type, or of ALL, as a CSV file; returns the rows written.
    /// </summary>
    int Export(string file, string type);

    int ExportProductDiagnostics(string file);

    void Delete(string type, bool setModificationFlags);

    void Validate(IErrorContext errorContext);

    string GetDiagnosticMessage(string type, int messageId, string language);

    void CleanupDeprecatedDiagnostics();
  }
}
