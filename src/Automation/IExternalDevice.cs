namespace QuataTro.Automation
{
  /// <summary>
  /// A device made outside the tool and known to it through its EGD documents.
  /// </summary>
  public interface IExternalDevice
  {
    bool EnableGenericEgdEditor { get; }

    IDevice LoadLocalGenericEgdDevice();
  }
}
