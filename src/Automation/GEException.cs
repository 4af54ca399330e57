using System;
using System.Globalization;

namespace QuataTro.Automation
{
  /// <summary>
  /// An error of the configuration tool. Its message is a resource text with its arguments filled
  /// in; the resource text itself is kept as ExceptionBaseText, so callers can tell one error from
  /// another.
  /// </summary>
  [Serializable]
  public class GEException : Exception
  {
    #region private data

    private string m_ExceptionBaseText;

    #endregion

    #region C'tors

    public GEException(string exceptionBaseText, params object[] args)
      : base(FormatMessage(exceptionBaseText, args))
    {
      m_ExceptionBaseText = exceptionBaseText;
    }

    public GEException(string exceptionBaseText, Exception innerException, params object[] args)
      : base(FormatMessage(exceptionBaseText, args), innerException)
    {
      m_ExceptionBaseText = exceptionBaseText;
    }

    #endregion

    #region properties

    /// <summary>
    /// The resource text the message was made from.
    /// </summary>
    public string ExceptionBaseText
    {
      get { return m_ExceptionBaseText; }
    }

    #endregion

    #region methods

    /// <summary>
    /// Throws an ArgumentNullException when the argument is null.
    /// </summary>
    public static void CheckForNullArgument(object argument, string argumentName)
    {
      if (argument == null)
      {
        throw new ArgumentNullException(argumentName);
      }
    }

    /// <summary>
    /// Throws an ArgumentNullException when the argument is null, an ArgumentException when it is
    /// empty.
    /// </summary>
    public static void CheckForNullOrEmptyArgument(string argument, string argumentName)
    {
      CheckForNullArgument(argument, argumentName);
      if (argument.Length == 0)
      {
        throw new ArgumentException(string.Format(ExceptionResources.ValueIsEmpty, argumentName), argumentName);
      }
    }

    private static string FormatMessage(string exceptionBaseText, object[] args)
    {
      if (exceptionBaseText == null || args == null || args.Length == 0)
      {
        return exceptionBaseText;
      }
      return string.Format(CultureInfo.CurrentCulture, exceptionBaseText, args);
    }

    #endregion
  }
}
