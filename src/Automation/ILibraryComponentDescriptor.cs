namespace QuataTro.Automation
{
  /// <summary>
  /// Describes a library container to be added, with the installed product types it can hold.
  /// </summary>
  public interface ILibraryComponentDescriptor
  {

  }
}
