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
  /// XmlTextReaderEx2
  /// </summary>
  public class XmlTextReaderEx2 : IXmlTextReaderEx
  {
    public static XmlTextReaderEx2 Create(string fileName)
    {
      throw new NotImplementedException("TODO");
    }

    public void ReportIncorrectClassType(string foundElement, string expectedElement, Type readerType)
    {
      throw new NotImplementedException("TODO");
    }

    public void Close()
    {
      throw new NotImplementedException("TODO");
    }

    public string Name 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string DocVersion 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool HasAttribute(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public string AttrToString()
    {
      throw new NotImplementedException("TODO");
    }

    public string AttrToString(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public int AttrToInt32()
    {
      throw new NotImplementedException("TODO");
    }

    public int AttrToInt32(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public uint AttrToUInt32(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public bool AttrToBoolean()
    {
      throw new NotImplementedException("TODO");
    }

    public bool AttrToBoolean(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public DateTime AttrToDateTime(string attributeName)
    {
      throw new NotImplementedException("TODO");
    }

    public object AttrToObj(Type type)
    {
      throw new NotImplementedException("TODO");
    }

    public object AttrToObj(string attributeName, Type type)
    {
      throw new NotImplementedException("TODO");
    }

    public string FirstChild()
    {
      throw new NotImplementedException("TODO");
    }

    public string NextChild()
    {
      throw new NotImplementedException("TODO");
    }

    public object Import(object xmlSerializable)
    {
      throw new NotImplementedException("TODO");
    }

    public void SkipUnrecognizedElement(string ownerName)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
