/*
 * Holds one workstation's screen files in a HybridDictionary keyed by name, and gives those
 * entries their owner context: access checks, locator prefix and location, and the workstation as
 * SysComponent. GetMasterScreenFiles scans the HmiScreens folder under the system's working
 * directory and adds or updates one entry per file with its size and last write time. The indexer
 * looks names up ignoring case with a linear scan. Remove and Contains use the dictionary's
 * default key comparison, which is case-sensitive, so they can disagree with the indexer.
 * UsageEqualTo compares Use flags against another list.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

using QuataTro.Util;
using QuataTro.Automation;

#endregion //Using directives

namespace QuataTro.Config.SystemConfig
{
#region Class HmiScrnFileList
   public class HmiScrnFileList : IHmiScrnFileList, ICollection, IEnumerable
   {
      /// <summary>
      /// Values are HmiScrnFile objects keyed by the exact name string passed to Add.
      /// </summary>
      IDictionary m_HmiFiles;

      IWorkstationDevice m_WkStn;

      public HmiScrnFileList(IWorkstationDevice workStn)
      {
         m_HmiFiles = new HybridDictionary();
         m_WkStn = workStn;
      }

      #region SECURITY: (IProtected helper functions)

      internal bool CanAccess(AccessRight right, bool authorizeModify)
      {
         // With no workstation, every access check passes.
         return(m_WkStn == null ||  m_WkStn.CanAccess(right, authorizeModify));
      }

      #endregion

      internal string LocationPrefix 
      {
         get
         {
            // For workstation ID "WS1" this gives "WS1:HMIScreenFileList"; without a workstation
            // it gives "HMIScreenFileList".
            string prefix = "";
            if(m_WkStn != null)
               prefix = m_WkStn.LocatorID + ":";

            return(prefix + "HMIScreenFileList");
         }
      }

      internal QuataTro.Automation.Locator Location
      {
         get 
         {
            if(m_WkStn != null)
            {
               Locator listLoc = m_WkStn.Location;
               if(listLoc != null)
               {
                  listLoc.Add(LocationPrefix);
                  return(listLoc);
               }
            }
            return(new Locator(LocationPrefix));
         }
      }

      public object SysComponent
      {
         get {return(m_WkStn);}
         // A value that is not an IWorkstationDevice is stored as null, which makes CanAccess
         // grant everything and drops the workstation part from LocationPrefix.
         set {m_WkStn = value as IWorkstationDevice;}
      }

      public IHmiScrnFile this[string name]
      {
         get 
         {
            // Every entry is visited until a name matches ignoring case, so the lookup cost grows
            // with the list size.
            IEnumerator enumerator = GetEnumerator();
            while(enumerator.MoveNext())
            {
               IHmiScrnFile hmi = (IHmiScrnFile)enumerator.Current;
               if(string.Compare(name, hmi.Name, true) == 0)
                  return(hmi);
            }
            return(null);
         }
      }

      public IHmiScrnFile Add(string name)
      {
         // An existing entry whose name differs only in case is returned instead of a new one
         // being added.
         IHmiScrnFile hmi = this[name];
         if(hmi == null)
         {
            hmi = new HmiScrnFile(this, name);
            m_HmiFiles.Add(name, hmi);
         }
         return hmi;
      }

      public void Remove(string name)
      {
         // Only an exact-case key is removed, so Remove("main") leaves an entry added as "Main".
         if(m_HmiFiles.Contains(name))
            m_HmiFiles.Remove(name);
      }

      public bool Contains(string name)
      {
         return(m_HmiFiles.Contains(name));
      }

      public void Clear()
      {
         m_HmiFiles.Clear();
      }

      /// <summary>
      /// Returns false when there is no workstation or system, no master location, or the directory
      /// is missing. Existing entries keep their Use flag and local data, and entries with no
      /// matching file in the folder are not removed. Only Size and Date are updated, so Status and
      /// StatusCode are not recomputed.
      /// </summary>
      public bool GetMasterScreenFiles()
      {
         // Check to see if file info can be obtained from the master location
         // determined by looking at the workstation's master location.
         if(m_WkStn == null || m_WkStn.TheSystem == null)
            return(false);      // This is to allow the WorkstationDevice wizards to work

         string masterLoc = GetMasterScreenLocation();
         if(masterLoc == null)
            return(false);

         DirectoryInfo dir = new DirectoryInfo(masterLoc);
         if(!dir.Exists)
            return(false);

         FileInfo[] files = dir.GetFiles();
         HmiScrnFile fileData;
         foreach(FileInfo file in files)
         {
            if((file.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
            {
               fileData = this[file.Name] as HmiScrnFile;
               if(fileData == null)
                  fileData = Add(file.Name) as HmiScrnFile;

               fileData.Size = file.Length;
               fileData.Date = file.LastWriteTime;
            }
         }
         return(true);
      }

      public string GetMasterScreenLocation()
      {
         // This dereferences m_WkStn and its TheSystem without checks, so callers must ensure both
         // exist, as GetMasterScreenFiles does. It returns null when there is no working directory
         // or no HmiScreens folder under it.
         string masterLoc = m_WkStn.TheSystem.WorkingDirectory;
         if(masterLoc == null)
            return(null);
         masterLoc = Path.Combine(masterLoc, "HmiScreens");

         if(!Directory.Exists(masterLoc))
            return(null);

         return(ShareNameUtils.GetDirectoryShareName(masterLoc));
      }

      public bool UsageEqualTo(IHmiScrnFileList screenList)
      {
         // Lists of different sizes are unequal. Otherwise every file in the other list must have
         // a case-insensitive name match here with the same Use value.
         if(screenList == null || screenList.Count != Count)
            return(false);

         IHmiScrnFile ownFile;
         foreach(IHmiScrnFile file in screenList)
         {
            ownFile = this[file.Name];
            if(ownFile == null || file.Use != ownFile.Use)
               return(false);
         }
         return(true);
      }

      #region ICollection Members

      public bool IsSynchronized
      {
         get {return(m_HmiFiles.IsSynchronized);}
      }

      public int Count
      {
         get {return(m_HmiFiles.Count);}
      }

      public void CopyTo(Array array, int index)
      {
         // Copies the screen file values, not the dictionary entries.
         m_HmiFiles.Values.CopyTo(array, index);
      }

      public object SyncRoot
      {
         get {return(m_HmiFiles.SyncRoot);}
      }

      #endregion

      #region IEnumerable Members

      public IEnumerator GetEnumerator()
      {
         return(m_HmiFiles.Values.GetEnumerator());
      }

      #endregion
   }

   #endregion Class HmiScrnFileList
}
