using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Automation
{
  /// <summary>
  /// ExceptionResources
  /// </summary>
  public static class ExceptionResources
  {
    public static string AddNameInUse 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string AlternateLanguageMustBeNeutralCulture 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string AlternateLanguageNotCompatibleWithSdb 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string CannotCreateObject 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string CantRenameDeviceNotFound 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string CantRenameThisComponentDuplicateName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string DeviceDoesNotExist 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string DeviceSavedWithNewerTool 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string EgdCfgServerInvalidServerAddress 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ErrorCheckMasterFile 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ErrorGetIPAddrNoConfig 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ErrorGetIPAddrNoPdh 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ErrorGetIPAddrNoPlantNet 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ErrorReadingFromFile 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string FileDoesNotExist 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string InvalidOption 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string InvalidSystemName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string LibraryDoesNotExist 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string LibrarySavedWithNewerTool 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string LogonTimeoutTooLarge 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string MasterWorkstationNoDefinition 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string MismatchingDeviceName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string NameInUse 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string NameNotSpecified 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string NoClassForDeviceType 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string NoClassForToolType 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string PrimaryLanguageMustBeNeutralCulture 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string PrimaryLanguageNotCompatibleWithSdb 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ProductNotInstalled 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string PropertyNotModifiable 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ProtectionCorruptPasswords 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string SystemSavedWithNewerTool 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ToolDoesNotExist 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string UnrecognizedLibraryType 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ValueIsEmpty 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string ValueNotLessThan 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
