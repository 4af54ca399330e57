// Stand-in for the workstation service library's screen file status list (QuataTro.WorkstationST).
using System;
using System.Collections.Generic;
using System.IO;

namespace QuataTro.WorkstationST
{
  /// <summary>
  /// The status of the screen files a workstation was asked about, taken from its screen folder.
  /// </summary>
  public class HmiScreenFileStatusListCmmdData : IHmiScreenFileStatusListCmmdData
  {
    private Dictionary<string, FileInfo> m_Files = new Dictionary<string, FileInfo>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Records the file of that name in the folder, whether it is there or not.
    /// </summary>
    public void Add(string folder, string fileName)
    {
      FileInfo file = new FileInfo(Path.Combine(folder, fileName));
      m_Files[fileName] = file.Exists ? file : null;
    }

    public long FileSize(string fileName)
    {
      FileInfo file;
      return m_Files.TryGetValue(fileName, out file) && file != null ? file.Length : 0;
    }

    public DateTime FileDate(string fileName)
    {
      FileInfo file;
      return m_Files.TryGetValue(fileName, out file) && file != null ? file.LastWriteTime : DateTime.MinValue;
    }
  }
}
