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
  /// LogonSecurityPcodeRole
  /// </summary>
  public class LogonSecurityPcodeRole
  {
    public bool AlarmAckResetPrivilege 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool LiveDataModifyPrivilege 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool LaunchToolboxSTPrivilege 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool LiveDataForcePrivilege 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool TagOutPrivilege 
    {
      set { throw new NotImplementedException("TODO"); }
    }
  }
}
