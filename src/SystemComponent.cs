using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Automation;
using QuataTro.Util;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Config
{
  /// <summary>
  /// SystemComponent
  /// </summary>
  public class SystemComponent
  {
    protected string m_Name;

    protected string m_Description;

    protected ISystem m_System;

    protected bool m_ReadOnly;

    protected QuataTro.Util.Version m_ReadinVersion;

    protected FileSystemWatcher m_FileWatcher;

    public virtual string Name 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public virtual string FileName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual string ProductDefinitionPath 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual string GetTypeName()
    {
      throw new NotImplementedException("TODO");
    }

    public virtual string WorkingDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public virtual string[] ConfigFiles 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual DateTime DocumentModificationTime 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public virtual ISystem TheSystem 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public virtual bool CanCopy 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual ILocatable Copy(string newName)
    {
      throw new NotImplementedException("TODO");
    }

    public virtual string ProductVersion 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public virtual void Dispose()
    {
      throw new NotImplementedException("TODO");
    }

    protected virtual void iSaveWriteFiles()
    {
      throw new NotImplementedException("TODO");
    }

    public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      throw new NotImplementedException("TODO");
    }

    public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      throw new NotImplementedException("TODO");
    }

    public virtual string LocatorID 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual Locator Location 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public virtual ILocatable Find(Locator loc, int index)
    {
      throw new NotImplementedException("TODO");
    }

    public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      throw new NotImplementedException("TODO");
    }

    public virtual bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      throw new NotImplementedException("TODO");
    }

    public string Description 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public IErrorContext ErrorContext 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    protected void TestForReadOnly()
    {
      throw new NotImplementedException("TODO");
    }

    protected void m_FileWatcher_Changed(object sender, FileSystemEventArgs e)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
