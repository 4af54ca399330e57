/*
 * Describes one workstation's copy of an HMI screen file: sizes and dates in plain and Local
 * pairs, a status code and text, and checkout lock data.
 */
using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// An HMI screen file as one workstation holds it.
  /// </summary>
  public interface IHmiScrnFile
  {
    string Name { get; }

    bool Use { get; set; }

    long Size { get; }

    long SizeLocal { get; }

    DateTime Date { get; }

    DateTime DateLocal { get; }

    int NeededDownloadState { get; }

    HmiScreenFileStatus StatusCode { get; }

    string Status { get; }

    string User { get; }

    DateTime DateLocked { get; }

    /// <summary>
    /// The matching size, date and status properties are read-only, so this call sets them all
    /// together along with Use.
    /// </summary>
    void SetFileStatusData(long fileSizeLocal, DateTime fileDateLocal, long fileSize, DateTime fileDate, HmiScreenFileStatus fileStatusCode, bool use);

    void SetFileCheckoutData(DateTime fileCheckoutDate, string fileStatus, string fileCheckoutUser);
  }
}
