using System;
using System.Collections.Generic;

namespace QuataTro.Util
{
  /// <summary>
  /// DiagnosticAlarmsHelper
  /// </summary>
  public class DiagnosticAlarmsHelper
  {
    /// <summary>
    /// DiagRecord
    /// </summary>
    public class DiagRecord
    {
      public int MsgId 
      {
        get { throw new NotImplementedException("TODO"); }
      }

      public string Description 
      {
        get { throw new NotImplementedException("TODO"); }
      }
    }

    public IDictionary<string, DiagnosticAlarmsHelper.DiagRecord[]> FindDiags()
    {
      throw new NotImplementedException("TODO");
    }
  }
}
