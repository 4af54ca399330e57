using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Collects the errors, warnings and notes an operation reports.
  /// </summary>
  public interface IErrorContext
  {
    void ReportError(ILocatable source, ErrorType type, string message);

    void ReportError(Locator location, ErrorType type, string message);

    void ReportError(Locator location, ErrorType type, Exception exception);

    void ReportError(Locator location, ErrorType type, Exception exception, string message);

    int Errors { get; }

    int Warnings { get; }
  }
}
