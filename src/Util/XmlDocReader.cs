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
  /// XmlDocReader
  /// </summary>
  public static class XmlDocReader
  {
    public static object ReadFile(string fileName, object unknownAlwaysNull, object xmlSerializable)
    {
      throw new NotImplementedException("TODO");
    }

    public static void ReadString(string xml, object unknownAlwaysNull, object xmlSerializable)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
