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
  }
}
