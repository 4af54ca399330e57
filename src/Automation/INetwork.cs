namespace QuataTro.Automation
{
  /// <summary>
  /// A network of the system.
  /// </summary>
  public interface INetwork : IXmlSerialize
  {
    string Name { get; }

    NetworkScope Scope { get; }

    string Description { get; }

    string GatewayIPAddress { get; }

    string SubnetMask { get; }

    string Media { get; }

    string Transport { get; }
  }
}
