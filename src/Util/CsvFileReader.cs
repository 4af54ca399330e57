using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Reads a comma separated file one line at a time, its fields taken by column name. Blank
  /// lines and lines beginning with '#' are comments and are skipped; with column names, the
  /// first other line names the columns. A field in double quotes may hold commas, and a doubled
  /// quote inside it stands for one quote.
  /// </summary>
  public class CsvFileReader
  {
    #region private data

    private const char Separator = ',';
    private const char Quote = '"';

    private StreamReader m_Reader;
    private bool m_RemoveTabs;
    private bool m_TrimSpaces;
    private bool m_HasColumnNames;
    private string[] m_ColumnNames = new string[0];
    private Dictionary<string, int> m_ColumnIndexes;
    private string[] m_Fields = new string[0];
    private int m_LineNumber;

    #endregion

    #region properties

    /// <summary>
    /// Tabs are taken out of every line read.
    /// </summary>
    public bool RemoveTabs
    {
      set { m_RemoveTabs = value; }
    }

    /// <summary>
    /// Spaces around every field are taken off.
    /// </summary>
    public bool TrimSpaces
    {
      set { m_TrimSpaces = value; }
    }

    /// <summary>
    /// The first line that is not a comment names the columns.
    /// </summary>
    public bool HasColumnsNames
    {
      set { m_HasColumnNames = value; }
    }

    /// <summary>
    /// The field of the current line in the named column (case does not count), or null when
    /// there is no such column or the line ends before it.
    /// </summary>
    public string this[string columnName]
    {
      get
      {
        int index;
        if (m_ColumnIndexes == null || !m_ColumnIndexes.TryGetValue(columnName, out index) || index >= m_Fields.Length)
        {
          return null;
        }
        return m_Fields[index];
      }
    }

    /// <summary>
    /// The number in the file of the line read last, counting from 1.
    /// </summary>
    public int Linenumber
    {
      get { return m_LineNumber; }
    }

    /// <summary>
    /// The column names, in the file's order; empty until the first line is read.
    /// </summary>
    public string[] ColumnNames
    {
      get { return m_ColumnNames; }
    }

    #endregion

    #region methods

    /// <summary>
    /// Opens the file; a byte order mark in it overrides the encoding given. The column names
    /// are read with the first line, after RemoveTabs and TrimSpaces have been set.
    /// </summary>
    public void Open(string fileName, Encoding encoding, bool hasColumnNames)
    {
      m_Reader = new StreamReader(fileName, encoding, true);
      m_HasColumnNames = hasColumnNames;
      m_ColumnNames = new string[0];
      m_ColumnIndexes = null;
      m_Fields = new string[0];
      m_LineNumber = 0;
    }

    /// <summary>
    /// Reads the next line of fields; false at the end of the file. A column named twice throws
    /// GEException(GEExceptionResources.DuplicateCsvColumnName).
    /// </summary>
    public bool ReadNextLine()
    {
      if (m_HasColumnNames && m_ColumnIndexes == null)
      {
        string[] names = ReadFields();
        if (names == null)
        {
          return false;
        }
        m_ColumnIndexes = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        for (int i = 0; i < names.Length; i++)
        {
          if (m_ColumnIndexes.ContainsKey(names[i]))
          {
            throw new GEException(GEExceptionResources.DuplicateCsvColumnName, names[i]);
          }
          m_ColumnIndexes[names[i]] = i;
        }
        m_ColumnNames = names;
      }

      string[] fields = ReadFields();
      if (fields == null)
      {
        return false;
      }
      m_Fields = fields;
      return true;
    }

    public void Close()
    {
      if (m_Reader != null)
      {
        m_Reader.Close();
        m_Reader = null;
      }
    }

    /// <summary>
    /// The fields of the next line that is not a comment, or null at the end of the file.
    /// </summary>
    private string[] ReadFields()
    {
      string line;
      while ((line = m_Reader.ReadLine()) != null)
      {
        m_LineNumber++;
        if (m_RemoveTabs)
        {
          line = line.Replace("\t", string.Empty);
        }
        string trimmed = line.TrimStart();
        if (trimmed.Length > 0 && trimmed[0] != '#')
        {
          return SplitLine(line);
        }
      }
      return null;
    }

    private string[] SplitLine(string line)
    {
      List<string> fields = new List<string>();
      StringBuilder field = new StringBuilder();
      bool inQuotes = false;
      for (int i = 0; i < line.Length; i++)
      {
        char c = line[i];
        if (c == Quote && inQuotes && i + 1 < line.Length && line[i + 1] == Quote)
        {
          field.Append(Quote);
          i++;
        }
        else if (c == Quote)
        {
          inQuotes = !inQuotes;
        }
        else if (c == Separator && !inQuotes)
        {
          fields.Add(EndField(field));
        }
        else
        {
          field.Append(c);
        }
      }
      fields.Add(EndField(field));
      return fields.ToArray();
    }

    private string EndField(StringBuilder field)
    {
      string text = field.ToString();
      field.Length = 0;
      return m_TrimSpaces ? text.Trim(' ') : text;
    }

    #endregion
  }
}
