using System;
using System.IO;
using QuataTro.Automation;
using QuataTro.Util;

namespace QuataTro.Config
{
  /// <summary>
  /// The base of a component kept as its own document: the file FileName in the folder
  /// WorkingDirectory, written by Save and watched for its read-only state.
  /// </summary>
  public class SystemComponent : IVersionedComponent
  {
    #region protected data

    protected string m_Name;
    protected string m_Description;
    protected ISystem m_System;
    protected bool m_ReadOnly;
    protected QuataTro.Util.Version m_ReadinVersion;
    protected FileSystemWatcher m_FileWatcher;

    #endregion

    #region private data

    private string m_WorkingDirectory;
    private string m_ProductVersion;
    private DateTime m_DocumentModificationTime;
    private IErrorContext m_ErrorContext;

    #endregion

    #region C'tors

    /// <summary>
    /// A component that is a system belongs to itself.
    /// </summary>
    public SystemComponent()
    {
      m_System = this as ISystem;
    }

    #endregion

    #region properties

    public virtual string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public string Description
    {
      get { return m_Description; }
      set { m_Description = value; }
    }

    /// <summary>
    /// The name of the component's document in its working directory.
    /// </summary>
    public virtual string FileName
    {
      get { return Name + ".xml"; }
    }

    public virtual string ProductDefinitionPath
    {
      get { return WorkingDirectory; }
    }

    public virtual string WorkingDirectory
    {
      get { return m_WorkingDirectory; }
      set { m_WorkingDirectory = value; }
    }

    /// <summary>
    /// The files, relative to the working directory, that make up the component.
    /// </summary>
    public virtual string[] ConfigFiles
    {
      get { return new string[] { FileName }; }
    }

    /// <summary>
    /// When the component's document last changed.
    /// </summary>
    public virtual DateTime DocumentModificationTime
    {
      get { return m_DocumentModificationTime; }
      set { m_DocumentModificationTime = value; }
    }

    public virtual ISystem TheSystem
    {
      get { return m_System; }
      set { m_System = value; }
    }

    public virtual bool CanCopy
    {
      get { return false; }
    }

    public virtual string ProductVersion
    {
      get { return m_ProductVersion; }
      set { m_ProductVersion = value; }
    }

    /// <summary>
    /// Where the component reports its errors.
    /// </summary>
    public IErrorContext ErrorContext
    {
      get { return m_ErrorContext; }
      set { m_ErrorContext = value; }
    }

    #endregion

    #region methods

    public virtual string GetTypeName()
    {
      return GetType().Name;
    }

    public virtual ILocatable Copy(string newName)
    {
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Writes the component's files.
    /// </summary>
    public void Save()
    {
      iSaveWriteFiles();
    }

    /// <summary>
    /// Writes the component's document FileName in its working directory, making the directory
    /// when it is missing.
    /// </summary>
    protected virtual void iSaveWriteFiles()
    {
      Directory.CreateDirectory(WorkingDirectory);
      string fileName = Path.Combine(WorkingDirectory, FileName);
      XmlDocWriter.WriteToFile((IXmlSerialize)this, fileName, XmlOptions.None);
      DocumentModificationTime = File.GetLastWriteTimeUtc(fileName);
    }

    public virtual void Dispose()
    {
      if (m_FileWatcher != null)
      {
        m_FileWatcher.EnableRaisingEvents = false;
        m_FileWatcher.Dispose();
        m_FileWatcher = null;
      }
    }

    /// <summary>
    /// Takes the read-only state from the component's document file.
    /// </summary>
    protected void TestForReadOnly()
    {
      string fileName = Path.Combine(WorkingDirectory, FileName);
      m_ReadOnly = File.Exists(fileName) && (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
    }

    /// <summary>
    /// The document's attributes changed: its read-only state is read again.
    /// </summary>
    protected void m_FileWatcher_Changed(object sender, FileSystemEventArgs e)
    {
      TestForReadOnly();
    }

    #endregion

    #region IXmlSerialize Members

    public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
    }

    public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    #endregion

    #region ILocatable Members

    public virtual string LocatorID
    {
      get { return GetTypeName() + ":" + Name; }
    }

    public virtual Locator Location
    {
      get { return new Locator(LocatorID); }
    }

    public virtual ILocatable Find(Locator loc, int index)
    {
      return loc[index] == LocatorID ? this as ILocatable : null;
    }

    public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      if (SearchResults.SearchString(searchText, Name, howTo, options) && this is ILocatable)
      {
        results.Add((ILocatable)this);
        return true;
      }
      return false;
    }

    public virtual bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      undoRecord = null;
      changeEffect = ChangeEffectLevel.None;
      return false;
    }

    #endregion
  }
}
