using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The translated diagnostic messages of one product type.
  /// </summary>
  public interface IDiagnosticTranslationsPerType : ILocatable, IXmlSerialize
  {
    Dictionary<int, IDiagnosticTranslationPerMessageId> TranslationPerMessageIdDict { get; }

    string Type { get; }

    IDiagnosticTranslationsList Parent { get; }

    void Delete(bool setModificationFlags);
  }
}
