namespace QuataTro.Automation
{
  /// <summary>
  /// A library container of the system.
  /// </summary>
  public interface ILibraryContainer : ISystemComponent, IRenameable
  {
    new string Name { get; set; }

    ComponentType LibraryType { get; set; }
  }
}
