using QuataTro.Automation;

namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// A component that publishes its EGD documents to the configuration server.
  /// </summary>
  public interface IEgdConfigServerSupport
  {
    void UnPublishEgd(IErrorContext errorContext);
  }
}
