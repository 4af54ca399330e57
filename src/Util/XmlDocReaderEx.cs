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
  /// XmlDocReaderEx
  /// </summary>
  public class XmlDocReaderEx
  {
    public Version MaxVersion 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public object ReadAndParseFile(string fileName, object unknownAlwaysNull, object xmlSerializable)
    {
      throw new NotImplementedException("TODO");
    }

    public static object ReadFile(string fileName, object unknownAlwaysNull, object xmlSerializable, object unknownAlwaysNull2)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
