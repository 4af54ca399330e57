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
  /// ErrorContext
  /// </summary>
  public class ErrorContext : IErrorContext
  {
    public void ReportError(ILocatable source, ErrorType type, string message)
    {
      throw new NotImplementedException("TODO");
    }

    public void ReportError(Locator location, ErrorType type, string message)
    {
      throw new NotImplementedException("TODO");
    }

    public void ReportError(Locator location, ErrorType type, Exception exception)
    {
      throw new NotImplementedException("TODO");
    }

    public void ReportError(Locator location, ErrorType type, Exception exception, string message)
    {
      throw new NotImplementedException("TODO");
    }

    public int Errors 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public int Warnings 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
