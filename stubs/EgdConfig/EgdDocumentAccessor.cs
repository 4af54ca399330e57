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
  /// EgdDocumentAccessor
  /// </summary>
  public class EgdDocumentAccessor
  {
    public EgdDocumentAccessor(bool unknown)
    {
      // TODO
    }

    public void ClearLastError()
    {
      throw new NotImplementedException("TODO");
    }

    public bool IsError()
    {
      throw new NotImplementedException("TODO");
    }

    public string LastErrorMsg 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public IStandardEgdXmlDocument LoadHeader(EgdConfigDocType docType, string fileName, bool unknown)
    {
      throw new NotImplementedException("TODO");
    }

    public void LoadDocument(IStandardEgdXmlDocument document, string fileName, bool unknown)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadGuiDevice(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadProducedData(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadSymbolTable(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadGeSymbolTable(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadConsumedData(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public IStandardEgdXmlDocument LoadProfile(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public void WriteToFile(IStandardEgdXmlDocument document, string fileName)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
