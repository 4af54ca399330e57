using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace QuataTro.Util
{
  /// <summary>
  /// Finds the English diagnostic texts of the installed product packages. Each package keeps
  /// them in a file named Diagnostics.csv somewhere under the install folder, with the columns
  /// Type, MessageId and English (the form ExportProductDiagnostics writes).
  /// </summary>
  public class DiagnosticAlarmsHelper
  {
    /// <summary>
    /// The name of a product package's file of diagnostic texts.
    /// </summary>
    public const string DiagnosticsFileName = "Diagnostics.csv";

    /// <summary>
    /// One diagnostic message of a product: its id and English text.
    /// </summary>
    public class DiagRecord
    {
      private int m_MsgId;
      private string m_Description;

      public DiagRecord(int msgId, string description)
      {
        m_MsgId = msgId;
        m_Description = description;
      }

      public int MsgId
      {
        get { return m_MsgId; }
      }

      public string Description
      {
        get { return m_Description; }
      }
    }

    /// <summary>
    /// The messages of every package under InstallInfo.InstallDirectory, by message type (case
    /// does not count), the packages taken in the order of their paths. Rows without a type or
    /// whose message id is not a number are skipped.
    /// </summary>
    public IDictionary<string, DiagnosticAlarmsHelper.DiagRecord[]> FindDiags()
    {
      Dictionary<string, List<DiagRecord>> recordsPerType =
        new Dictionary<string, List<DiagRecord>>(StringComparer.InvariantCultureIgnoreCase);
      string installDirectory = InstallInfo.InstallDirectory;
      if (Directory.Exists(installDirectory))
      {
        string[] files = Directory.GetFiles(installDirectory, DiagnosticsFileName, SearchOption.AllDirectories);
        Array.Sort(files, StringComparer.Ordinal);
        foreach (string file in files)
        {
          ReadPackageFile(file, recordsPerType);
        }
      }

      Dictionary<string, DiagRecord[]> diags = new Dictionary<string, DiagRecord[]>(StringComparer.InvariantCultureIgnoreCase);
      foreach (KeyValuePair<string, List<DiagRecord>> pair in recordsPerType)
      {
        diags[pair.Key] = pair.Value.ToArray();
      }
      return diags;
    }

    private static void ReadPackageFile(string file, Dictionary<string, List<DiagRecord>> recordsPerType)
    {
      CsvFileReader reader = new CsvFileReader();
      reader.Open(file, Encoding.UTF8, true);
      reader.TrimSpaces = true;
      try
      {
        while (reader.ReadNextLine())
        {
          string type = reader["Type"];
          int msgId;
          if (string.IsNullOrEmpty(type)
            || !int.TryParse(reader["MessageId"], NumberStyles.Integer, CultureInfo.InvariantCulture, out msgId))
          {
            continue;
          }
          List<DiagRecord> records;
          if (!recordsPerType.TryGetValue(type, out records))
          {
            records = new List<DiagRecord>();
            recordsPerType[type] = records;
          }
          records.Add(new DiagRecord(msgId, reader["English"] ?? string.Empty));
        }
      }
      finally
      {
        reader.Close();
      }
    }
  }
}
