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
  /// IDiagnosticTranslationsList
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
