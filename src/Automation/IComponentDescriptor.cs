namespace QuataTro.Automation
{
  /// <summary>
  /// Describes a component to be added to the system: its name, type, category and version.
  /// </summary>
  public interface IComponentDescriptor
  {
    string Name { get; }

    ComponentType ComponentType { get; }

    ComponentCategory ComponentCategory { get; }

    ComponentType LibraryType { get; }

    string Version { get; }

    string SubType { get; }

    string Application { get; }

    string SourceAssemblyNameOverride { get; }
  }
}
