namespace QuataTro.Automation
{
  /// <summary>
  /// The HMI configuration of a workstation.
  /// </summary>
  public interface IHmiConfig : IXmlSerialize
  {
    bool Enabled { get; }
  }
}
