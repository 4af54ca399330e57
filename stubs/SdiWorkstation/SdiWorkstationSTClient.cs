// Stand-in: TODO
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
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Sdi.Workstation
{
  /// <summary>
  /// SdiWorkstationSTClient
  /// </summary>
  public class SdiWorkstationSTClient
  {
    public IPAddress IPAddress 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string ErrorMsg 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool Error 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public FileStatusEx GetSingleFileStatus(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public bool WriteFileFullyQualified(string localFile, string remoteFile, bool unknown1, bool unknown2, object unknownAlwaysNull)
    {
      throw new NotImplementedException("TODO");
    }

    public bool ReadFileFullyQualified(string remoteFile, string localFile, object unknownAlwaysNull, bool unknown1, string unknown2)
    {
      throw new NotImplementedException("TODO");
    }

    public bool DeleteFileFullyQualified(string remoteFile, bool unknown)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
