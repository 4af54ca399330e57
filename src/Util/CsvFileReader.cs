using System;
using System.Text;

namespace QuataTro.Util
{
  /// <summary>
  /// CsvFileReader
  /// </summary>
  public class CsvFileReader
  {
    public void Open(string fileName, Encoding encoding, bool unknownFlag)
    {
      throw new NotImplementedException("TODO");
    }

    public void Close()
    {
      throw new NotImplementedException("TODO");
    }

    public bool RemoveTabs 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool TrimSpaces 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool HasColumnsNames 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool ReadNextLine()
    {
      throw new NotImplementedException("TODO");
    }

    public string this[string columnName] 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public int Linenumber 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string[] ColumnNames 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
