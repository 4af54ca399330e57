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
  /// GEException
  /// </summary>
  public class GEException : Exception
  {
    public GEException(string exceptionBaseText, params object[] args)
    {
      // TODO
    }

    public GEException(string exceptionBaseText, Exception innerException, params object[] args)
    {
      // TODO
    }

    public string ExceptionBaseText 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static void CheckForNullArgument(object argument, string argumentName)
    {
      throw new NotImplementedException("TODO");
    }

    public static void CheckForNullOrEmptyArgument(string argument, string argumentName)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
