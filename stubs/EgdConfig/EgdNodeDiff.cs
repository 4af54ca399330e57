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
  /// EgdNodeDiff
  /// </summary>
  public class EgdNodeDiff
  {
    public EgdNodeDiff(IEgdNodeSummary serverNode, IEgdNodeSummary localNode, IEgdProfile localProfile, IEgdProfile serverProfile)
    {
      // TODO
    }

    public string LocalDocName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string ServerDocName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool HasAtLeastOneLocalDoc 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public uint ServerDocProducerId 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public uint LocalDocProducerId 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public IEgdNodeDocumentSummary[] SvrOnlyDocs 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public IEgdNodeDocumentSummary[] AllLocalDocs 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
