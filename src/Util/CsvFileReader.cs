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
  /// CsvFileReader
  /// </summary>
  public class CsvFileReader
  {
    public void Open(string fileName, Encoding encoding, bool unknownFlag)
    {
      throw new NotImplementedException("TODO");
    }

    public void Close()
    {
      throw new NotImplementedException("TODO");
    }

    public bool RemoveTabs 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool TrimSpaces 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool HasColumnsNames 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool ReadNextLine()
    {
      throw new NotImplementedException("TODO");
    }

    public string this[string columnName] 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public int Linenumber 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string[] ColumnNames 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
