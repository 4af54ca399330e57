namespace QuataTro.Automation
{
  /// <summary>
  /// A component made for a product version.
  /// </summary>
  public interface IVersionedComponent
  {
    string ProductVersion { set; }
  }
}
