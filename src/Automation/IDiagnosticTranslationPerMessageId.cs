using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Automation
{
  /// <summary>
  /// IDiagnosticTranslationPerMessageId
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
