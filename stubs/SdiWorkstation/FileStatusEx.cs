// Stand-in for the SDI workstation library's file status (QuataTro.Sdi).
namespace QuataTro.Sdi
{
  /// <summary>
  /// The size and read-only state of a file kept by a workstation; a file that is not there
  /// reads as an empty, writable one.
  /// </summary>
  public class FileStatusEx
  {
    private uint m_FileSize;
    private bool m_ReadOnly;

    public FileStatusEx(uint fileSize, bool readOnly)
    {
      m_FileSize = fileSize;
      m_ReadOnly = readOnly;
    }

    /// <summary>
    /// The file's length in bytes; 0 when the file is empty or not there.
    /// </summary>
    public uint FileSize
    {
      get { return m_FileSize; }
    }

    public bool ReadOnly
    {
      get { return m_ReadOnly; }
    }
  }
}
