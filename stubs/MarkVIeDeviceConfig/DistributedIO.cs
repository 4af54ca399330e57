// Stand-in for the controller editor's distributed I/O of a controller: its LAN modules.
using System.Collections;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// The LAN modules of a controller, each a LanModule element (stand-in).
  /// </summary>
  public class DistributedIO : IDistributedIO, IXmlSerialize
  {
    private List<LanModule> m_LanModules = new List<LanModule>();

    public IEnumerable LanModules
    {
      get { return m_LanModules; }
    }

    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name != "LanModule")
      {
        return false;
      }
      LanModule lanModule = new LanModule();
      reader.Import(lanModule);
      m_LanModules.Add(lanModule);
      return true;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      foreach (LanModule lanModule in m_LanModules)
      {
        writer.Export(lanModule, "LanModule", true);
      }
    }
  }
}
