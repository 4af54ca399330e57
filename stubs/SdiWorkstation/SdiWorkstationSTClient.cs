// Stand-in for the SDI workstation file service client (QuataTro.Sdi.Workstation): the workstation is served from this machine.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace QuataTro.Sdi.Workstation
{
  /// <summary>
  /// Reads, writes and deletes files on the workstation at IPAddress by their fully qualified
  /// paths. Only this machine's addresses are served, and its paths are the workstation's; any
  /// other address is refused as a failed connection would be. Each call sets Error and ErrorMsg.
  /// </summary>
  public class SdiWorkstationSTClient
  {
    private IPAddress m_IPAddress;
    private bool m_Error;
    private string m_ErrorMsg = "";

    public IPAddress IPAddress
    {
      set { m_IPAddress = value; }
    }

    /// <summary>
    /// Why the last call failed; empty after a call that succeeded.
    /// </summary>
    public string ErrorMsg
    {
      get { return m_ErrorMsg; }
    }

    public bool Error
    {
      get { return m_Error; }
    }

    /// <summary>
    /// The status of a file on the workstation, or null when the workstation cannot be reached.
    /// </summary>
    public FileStatusEx GetSingleFileStatus(string fileName)
    {
      if (!Connect())
      {
        return null;
      }
      FileInfo file = new FileInfo(fileName);
      if (!file.Exists)
      {
        return new FileStatusEx(0, false);
      }
      return new FileStatusEx((uint)file.Length, file.IsReadOnly);
    }

    /// <summary>
    /// Copies a local file to the workstation, making the remote folder when it is missing and
    /// replacing a remote file even when it is read-only. The two flags and the last argument are
    /// not used by this stand-in.
    /// </summary>
    public bool WriteFileFullyQualified(string localFile, string remoteFile, bool unknown1, bool unknown2, object unknownAlwaysNull)
    {
      if (!Connect())
      {
        return false;
      }
      return Transfer(localFile, remoteFile);
    }

    /// <summary>
    /// Copies a file of the workstation to a local file, replacing it even when it is read-only.
    /// The last three arguments are not used by this stand-in.
    /// </summary>
    public bool ReadFileFullyQualified(string remoteFile, string localFile, object unknownAlwaysNull, bool unknown1, string unknown2)
    {
      if (!Connect())
      {
        return false;
      }
      if (!File.Exists(remoteFile))
      {
        return Fail(string.Format(CultureInfo.CurrentCulture, SdiWorkstationResources.FileNotThere, m_IPAddress, remoteFile));
      }
      return Transfer(remoteFile, localFile);
    }

    /// <summary>
    /// Deletes a file of the workstation, read-only or not. The flag is not used by this stand-in.
    /// </summary>
    public bool DeleteFileFullyQualified(string remoteFile, bool unknown)
    {
      if (!Connect())
      {
        return false;
      }
      if (!File.Exists(remoteFile))
      {
        return Fail(string.Format(CultureInfo.CurrentCulture, SdiWorkstationResources.FileNotThere, m_IPAddress, remoteFile));
      }
      try
      {
        File.SetAttributes(remoteFile, File.GetAttributes(remoteFile) & ~FileAttributes.ReadOnly);
        File.Delete(remoteFile);
        return true;
      }
      catch (IOException ex)
      {
        return Fail(ex.Message);
      }
      catch (UnauthorizedAccessException ex)
      {
        return Fail(ex.Message);
      }
    }

    internal static bool IsThisMachine(IPAddress address)
    {
      if (address == null)
      {
        return false;
      }
      if (IPAddress.IsLoopback(address))
      {
        return true;
      }
      foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
      {
        foreach (UnicastIPAddressInformation unicast in networkInterface.GetIPProperties().UnicastAddresses)
        {
          if (unicast.Address.Equals(address))
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Starts a call: clears the last error, and fails unless the workstation is this machine.
    /// </summary>
    private bool Connect()
    {
      m_Error = false;
      m_ErrorMsg = "";
      if (!IsThisMachine(m_IPAddress))
      {
        return Fail(string.Format(CultureInfo.CurrentCulture, SdiWorkstationResources.WorkstationUnreachable, m_IPAddress));
      }
      return true;
    }

    private bool Fail(string message)
    {
      m_Error = true;
      m_ErrorMsg = message;
      return false;
    }

    /// <summary>
    /// Copies the file's content and last write time, not its attributes: the copy is writable.
    /// </summary>
    private bool Transfer(string source, string target)
    {
      try
      {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
        if (File.Exists(target))
        {
          File.SetAttributes(target, File.GetAttributes(target) & ~FileAttributes.ReadOnly);
        }
        File.Copy(source, target, true);
        File.SetAttributes(target, File.GetAttributes(target) & ~FileAttributes.ReadOnly);
        File.SetLastWriteTimeUtc(target, File.GetLastWriteTimeUtc(source));
        return true;
      }
      catch (IOException ex)
      {
        return TransferFailed(source, ex);
      }
      catch (UnauthorizedAccessException ex)
      {
        return TransferFailed(source, ex);
      }
    }

    private bool TransferFailed(string source, Exception ex)
    {
      return Fail(string.Format(CultureInfo.CurrentCulture, SdiWorkstationResources.FileTransferError, source, ex.Message));
    }
  }
}
