// Stand-in for the message texts of the workstation file services (QuataTro.Sdi).
using System.Resources;

namespace QuataTro.Sdi
{
  /// <summary>
  /// The workstation file services' messages, from SdiWorkstationResources.resx, in the current UI
  /// culture.
  /// </summary>
  internal static class SdiWorkstationResources
  {
    private static ResourceManager m_ResourceManager;

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (m_ResourceManager == null)
        {
          m_ResourceManager = new ResourceManager("QuataTro.Sdi.SdiWorkstationResources", typeof(SdiWorkstationResources).Assembly);
        }
        return m_ResourceManager;
      }
    }

    /// <summary>
    /// The file {0} could not be transferred: {1}
    /// </summary>
    public static string FileTransferError
    {
      get { return ResourceManager.GetString("FileTransferError"); }
    }

    /// <summary>
    /// The workstation at {0} has no file {1}.
    /// </summary>
    public static string FileNotThere
    {
      get { return ResourceManager.GetString("FileNotThere"); }
    }

    /// <summary>
    /// No connection could be made to the workstation at {0}.
    /// </summary>
    public static string WorkstationUnreachable
    {
      get { return ResourceManager.GetString("WorkstationUnreachable"); }
    }
  }
}
