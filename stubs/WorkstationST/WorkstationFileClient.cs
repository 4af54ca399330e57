// Stand-in for the workstation service library's file client (QuataTro.WorkstationST): the workstations are served from this machine.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using QuataTro.Automation;
using QuataTro.Config.SystemConfig;
using QuataTro.Sdi;
using QuataTro.Sdi.Workstation;
using QuataTro.Util;

namespace QuataTro.WorkstationST
{
  /// <summary>
  /// Moves HMI screen files to workstations and reads the status of their screen files. Only this
  /// machine's addresses are served: the master's screen folder is the fully qualified path given,
  /// and a workstation keeps its screens in a folder named after its address, under the folder the
  /// environment variable ScreenFolderVariable names, else WorkstationScreens in the user's
  /// settings folder.
  /// </summary>
  public class WorkstationFileClient
  {
    public const string ScreenFolderVariable = "QUATATRO_WORKSTATION_SCREENS";

    private string m_ErrorString = "";

    /// <summary>
    /// Why the last call failed; empty after a call that succeeded.
    /// </summary>
    public string ErrorString
    {
      get { return m_ErrorString; }
    }

    /// <summary>
    /// Copies files to workstations: each entry is a workstation's address and a StringCollection
    /// of the fully qualified paths of the screen files it is to get. Returns the message of each
    /// file not copied; empty when all were.
    /// </summary>
    public StringCollection DownloadHmiScreenFiles(IDictionary devIpAndFileList)
    {
      m_ErrorString = "";
      StringCollection errors = new StringCollection();
      foreach (DictionaryEntry entry in devIpAndFileList)
      {
        SdiWorkstationSTClient client = Connect((string)entry.Key);
        if (client == null)
        {
          errors.Add(m_ErrorString);
          continue;
        }
        string folder = ScreenFolderOf((string)entry.Key);
        foreach (string file in (StringCollection)entry.Value)
        {
          if (!client.WriteFileFullyQualified(file, Path.Combine(folder, Path.GetFileName(file)), false, false, null))
          {
            errors.Add(client.ErrorMsg);
          }
        }
      }
      m_ErrorString = errors.Count > 0 ? errors[errors.Count - 1] : "";
      return errors;
    }

    /// <summary>
    /// The size and date of each listed screen's file in a folder of the workstation at the
    /// address; null, with ErrorString set, when the workstation cannot be reached.
    /// </summary>
    public HmiScreenFileStatusListCmmdData GetWorkstationFileData(string wsIpAddr, string screenFilePath, IHmiSysScreenList hmiSysScreens)
    {
      m_ErrorString = "";
      if (Connect(wsIpAddr) == null)
      {
        return null;
      }
      HmiScreenFileStatusListCmmdData data = new HmiScreenFileStatusListCmmdData();
      foreach (DictionaryEntry entry in hmiSysScreens.Screens)
      {
        data.Add(screenFilePath, ((IHmiSysScreen)entry.Value).Name);
      }
      return data;
    }

    /// <summary>
    /// Gives each screen the size and date of its master file, and each of its workstations named
    /// in devIpAndFileList (address to device name) the size, date and status of its own copy.
    /// Returns false, with ErrorString set, when the master or a workstation could not be read;
    /// the workstations that could be read are still updated.
    /// </summary>
    public bool UpdateHmiSysScreenData(string masterWsIp, string masterScreenFilesPath, IDictionary devIpAndFileList, IHmiSysScreenList hmiSysScreens)
    {
      HmiScreenFileStatusListCmmdData master = GetWorkstationFileData(masterWsIp, masterScreenFilesPath, hmiSysScreens);
      if (master == null)
      {
        return false;
      }
      foreach (DictionaryEntry entry in hmiSysScreens.Screens)
      {
        HmiSysScreen screen = (HmiSysScreen)entry.Value;
        screen.Size_Master = master.FileSize(screen.Name);
        screen.Date_Master = master.FileDate(screen.Name);
      }

      string error = "";
      foreach (DictionaryEntry device in devIpAndFileList)
      {
        HmiScreenFileStatusListCmmdData local = GetWorkstationFileData((string)device.Key, ScreenFolderOf((string)device.Key), hmiSysScreens);
        if (local == null)
        {
          error = m_ErrorString;
          continue;
        }
        foreach (DictionaryEntry entry in hmiSysScreens.Screens)
        {
          HmiSysScreen screen = (HmiSysScreen)entry.Value;
          HmiSysWsDevice workstation = screen.HmiWorkstations[(string)device.Value] as HmiSysWsDevice;
          if (workstation != null)
          {
            workstation.Size = local.FileSize(screen.Name);
            workstation.Date = local.FileDate(screen.Name);
            workstation.SetStatus(screen);
          }
        }
      }
      m_ErrorString = error;
      return error.Length == 0;
    }

    /// <summary>
    /// A client of the workstation at the address, or null, with ErrorString set, when the address
    /// is not one of this machine's.
    /// </summary>
    private SdiWorkstationSTClient Connect(string wsIpAddr)
    {
      IPAddress address;
      if (!IPAddress.TryParse(wsIpAddr, out address) || !SdiWorkstationSTClient.IsThisMachine(address))
      {
        m_ErrorString = string.Format(CultureInfo.CurrentCulture, SdiWorkstationResources.WorkstationUnreachable, wsIpAddr);
        return null;
      }
      SdiWorkstationSTClient client = new SdiWorkstationSTClient();
      client.IPAddress = address;
      return client;
    }

    /// <summary>
    /// The folder in which the workstation at the address keeps its screens.
    /// </summary>
    private static string ScreenFolderOf(string wsIpAddr)
    {
      string root = Environment.GetEnvironmentVariable(ScreenFolderVariable);
      if (string.IsNullOrEmpty(root))
      {
        root = Path.Combine(SettingsObject.SettingsFolder, "WorkstationScreens");
      }
      return Path.Combine(root, wsIpAddr);
    }
  }
}
