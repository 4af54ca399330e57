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
  /// FileUtils
  /// </summary>
  public static class FileUtils
  {
    public static bool IsLegalFileName(string name, out string badChar)
    {
      throw new NotImplementedException("TODO");
    }

    public static string SerializeToXml(object obj)
    {
      throw new NotImplementedException("TODO");
    }

    public static void DeleteReadonlyDirectory(string folderName)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
