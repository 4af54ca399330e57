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
  /// EgdMasterSymbolTable
  /// </summary>
  public class EgdMasterSymbolTable : IEgdMasterSymbolTable
  {
    public uint ProducerId 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public IEgdTimeSpec ConfigTime 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdConfigDocType DocType 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string Name 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public EgdGeSystemInfo GeSystemInfo 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdAlarmClasses AlarmClasses 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdHmiResources HmiResources 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdFormatSpecificationSetList FormatSpecificationSets 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdPlantAreas PlantAreas 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdSoundListContainer SoundListContainer 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public EgdAlarmStateDefinitionList AlarmStateDefinitionList 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public LogonSecurityPcode UsersAndRoles 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
