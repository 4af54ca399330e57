// Stand-in for the workstation service library's HMI screen edit client (QuataTro.WorkstationST).
namespace QuataTro.WorkstationST
{
  /// <summary>
  /// The HMI screen editor's connection to the workstation service; the system only hands it out.
  /// </summary>
  public interface IHmiScreenEditClient
  {
  }
}
