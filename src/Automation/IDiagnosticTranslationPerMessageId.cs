/*
 * Describes the translations of one diagnostic message: its ID, its texts keyed by language
 * string, the per-type list that owns it, and Delete; it is also locatable, XML-serializable and
 * modifiable.
 */
using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The translations of one diagnostic message.
  /// </summary>
  public interface IDiagnosticTranslationPerMessageId : ILocatable, IXmlSerialize, IModifiable
  {
    Dictionary<string, IDiagnosticTranslationMessagePerLanguage> TranslationPerLanguageDict { get; }

    int MessageId { get; }

    IDiagnosticTranslationsPerType Parent { get; }

    string EnglishMessageText { get; }

    string PrimaryLanguageMessageText { get; }

    string SecondLanguageMessageText { get; }

    void Delete();
  }
}
