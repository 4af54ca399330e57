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
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Config
{
  /// <summary>
  /// Protection
  /// </summary>
  public class Protection : IProtection
  {
    public bool CanAccess(AccessRight right, bool authorize)
    {
      throw new NotImplementedException("TODO");
    }

    public bool PasswordsValid 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public void ClearPasswords()
    {
      throw new NotImplementedException("TODO");
    }

    public void InvalidatePasswords()
    {
      throw new NotImplementedException("TODO");
    }

    public IDisposable Disabler 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool Enabled 
    {
      set { throw new NotImplementedException("TODO"); }
    }
  }
}
