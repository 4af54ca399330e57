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
using QuataTro.Sdi;

namespace QuataTro.WorkstationST
{
  /// <summary>
  /// WorkstationFileClient
  /// </summary>
  public class WorkstationFileClient
  {
    public string ErrorString 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public StringCollection DownloadHmiScreenFiles(IDictionary devIpAndFileList)
    {
      throw new NotImplementedException("TODO");
    }

    public HmiScreenFileStatusListCmmdData GetWorkstationFileData(string wsIpAddr, string screenFilePath, IHmiSysScreenList hmiSysScreens)
    {
      throw new NotImplementedException("TODO");
    }

    public bool UpdateHmiSysScreenData(string masterWsIp, string masterScreenFilesPath, IDictionary devIpAndFileList, IHmiSysScreenList hmiSysScreens)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
