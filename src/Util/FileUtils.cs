using System;
using System.IO;
using System.Xml.Serialization;

namespace QuataTro.Util
{
  /// <summary>
  /// File and folder helpers.
  /// </summary>
  public static class FileUtils
  {
    /// <summary>
    /// The characters a file name may not hold on any file system the tool's files travel to.
    /// </summary>
    private static char[] m_IllegalFileNameChars = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };

    /// <summary>
    /// True when the name can be a file name; otherwise badChar holds the first character that
    /// cannot (empty for an empty name).
    /// </summary>
    public static bool IsLegalFileName(string name, out string badChar)
    {
      badChar = string.Empty;
      if (string.IsNullOrEmpty(name))
      {
        return false;
      }
      foreach (char c in name)
      {
        if (c < ' ' || Array.IndexOf(m_IllegalFileNameChars, c) >= 0)
        {
          badChar = c.ToString();
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// The object as an XML text, written by XmlSerializer.
    /// </summary>
    public static string SerializeToXml(object obj)
    {
      XmlSerializer serializer = new XmlSerializer(obj.GetType());
      using (StringWriter writer = new StringWriter())
      {
        serializer.Serialize(writer, obj);
        return writer.ToString();
      }
    }

    /// <summary>
    /// Deletes the folder with everything in it, read-only files included.
    /// </summary>
    public static void DeleteReadonlyDirectory(string folderName)
    {
      DirectoryInfo folder = new DirectoryInfo(folderName);
      if (!folder.Exists)
      {
        return;
      }
      foreach (FileInfo file in folder.GetFiles("*", SearchOption.AllDirectories))
      {
        file.Attributes = FileAttributes.Normal;
      }
      folder.Delete(true);
    }
  }
}
