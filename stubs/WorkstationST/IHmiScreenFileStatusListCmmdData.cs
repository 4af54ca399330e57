// Stand-in for the workstation service library's screen file status list (QuataTro.WorkstationST).
using System;

namespace QuataTro.WorkstationST
{
  /// <summary>
  /// The size and last write time of each screen file in a workstation's screen folder.
  /// </summary>
  public interface IHmiScreenFileStatusListCmmdData
  {
    /// <summary>
    /// The file's length in bytes; 0 when the workstation does not have it.
    /// </summary>
    long FileSize(string fileName);

    /// <summary>
    /// The file's last write time; DateTime.MinValue when the workstation does not have it.
    /// </summary>
    DateTime FileDate(string fileName);
  }
}
