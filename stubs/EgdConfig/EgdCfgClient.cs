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
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// EgdCfgClient
  /// </summary>
  public class EgdCfgClient : IEgdCfgClientDotNet
  {
    public EgdCfgClient(bool unknown)
    {
      // TODO
    }

    public bool Active 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public EgdHttpClient Server 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool MirrorServer 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public string LocalRootDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId, IEgdTimeSpec localConfigTime)
    {
      throw new NotImplementedException("TODO");
    }

    public void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, uint producerId, bool overwrite)
    {
      throw new NotImplementedException("TODO");
    }

    public void DeleteDevice(uint producerId)
    {
      throw new NotImplementedException("TODO");
    }

    public bool DeleteAllDevices()
    {
      throw new NotImplementedException("TODO");
    }

    public IEgdRepositoryProperties GetRepositoryProperties()
    {
      throw new NotImplementedException("TODO");
    }

    public bool IsError()
    {
      throw new NotImplementedException("TODO");
    }

    public ConfigError LastError 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public ConfigStatusCode LastErrorCode 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string LastErrorMsg 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
