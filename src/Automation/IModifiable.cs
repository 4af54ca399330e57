namespace QuataTro.Automation
{
  /// <summary>
  /// An object whose properties say whether, and by whom, they may be changed.
  /// </summary>
  public interface IModifiable
  {
    /// <summary>
    /// The modify information of a property, or null when the property has none. With
    /// authorizeModify the caller's access rights are taken into account.
    /// </summary>
    PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify);
  }
}
