/*
 * Gathers the reports of an operation in the order they arrive and counts them by kind. All four
 * ReportError overloads build a Report and pass it to Add, which stores it and updates the
 * counters. Error and ConfigError count as errors and Warning counts as a warning; reports of any
 * other type are kept but counted in neither. Reports hands out a read-only view of the list.
 */
using System;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Collects the reports of an operation and counts its errors and warnings.
  /// </summary>
  public class ErrorContext : IErrorContext
  {
    #region Report

    /// <summary>
    /// One report: where, how heavy, what.
    /// </summary>
    public class Report
    {
      private Locator m_Location;
      private ErrorType m_Type;
      private string m_Message;
      private Exception m_Exception;

      public Report(Locator location, ErrorType type, string message, Exception exception)
      {
        m_Location = location;
        m_Type = type;
        m_Message = message;
        m_Exception = exception;
      }

      public Locator Location
      {
        get { return m_Location; }
      }

      public ErrorType Type
      {
        get { return m_Type; }
      }

      public string Message
      {
        get { return m_Message; }
      }

      public Exception Exception
      {
        get { return m_Exception; }
      }
    }

    #endregion

    #region private data

    private List<Report> m_Reports = new List<Report>();
    private int m_Errors;
    private int m_Warnings;

    #endregion

    #region properties

    /// <summary>
    /// The reports in the order they were made.
    /// </summary>
    public IList<Report> Reports
    {
      // AsReadOnly wraps the list without copying it, so reports added later show through, and
      // callers cannot add to or change it.
      get { return m_Reports.AsReadOnly(); }
    }

    public int Errors
    {
      get { return m_Errors; }
    }

    public int Warnings
    {
      get { return m_Warnings; }
    }

    #endregion

    #region IErrorContext Members

    public void ReportError(ILocatable source, ErrorType type, string message)
    {
      // A null source gives a report with a null location instead of throwing.
      Add(new Report(source == null ? null : source.Location, type, message, null));
    }

    public void ReportError(Locator location, ErrorType type, string message)
    {
      Add(new Report(location, type, message, null));
    }

    public void ReportError(Locator location, ErrorType type, Exception exception)
    {
      // The message comes from exception.Message, so a null exception throws here before any
      // report is stored.
      Add(new Report(location, type, exception.Message, exception));
    }

    public void ReportError(Locator location, ErrorType type, Exception exception, string message)
    {
      // The given message replaces the exception's own text, and the exception is still kept on
      // the report.
      Add(new Report(location, type, message, exception));
    }

    #endregion

    private void Add(Report report)
    {
      m_Reports.Add(report);
      // For example, reporting Error, ConfigError and Warning leaves Errors at 2, Warnings at 1
      // and three reports stored.
      if (report.Type == ErrorType.Error || report.Type == ErrorType.ConfigError)
      {
        m_Errors++;
      }
      else if (report.Type == ErrorType.Warning)
      {
        m_Warnings++;
      }
    }
  }
}
