namespace QuataTro.Automation
{
  /// <summary>
  /// An object that checks itself and reports what is wrong.
  /// </summary>
  public interface IValidateAble
  {
    bool Validate(ref IErrorContext errorContext);
  }
}
