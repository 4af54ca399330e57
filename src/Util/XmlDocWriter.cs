using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Automation;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Util
{
  /// <summary>
  /// XmlDocWriter
  /// </summary>
  public static class XmlDocWriter
  {
    public static string WriteToString(object xmlSerializable)
    {
      throw new NotImplementedException("TODO");
    }

    public static void WriteToFile(object xmlSerializable, string fileName, XmlOptions options)
    {
      throw new NotImplementedException("TODO");
    }

    public static string CryptString(string text, bool unknownFlag)
    {
      throw new NotImplementedException("TODO");
    }

    public static string DecryptString(string text, bool unknownFlag)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
