/*
 * Keeps one HMI screen file's master and local sizes and dates, its status code and status text,
 * its download flag, and its checkout data. Each instance belongs to an HmiScrnFileList, which it
 * asks to reject duplicate names, to check access rights and to build its locator.
 * SetFileStatusData fills the status fields in one call, and NeededDownloadState derives 0, 1 or 2
 * from the stored code and dates. Through IHmiScrnFile only Use is writable, and a change to it is
 * recorded as a modification and reported to the owning workstation. Search and Replace work on
 * Name, and Replace returns an undo record only when a rename succeeds.
 */
#region Using directives

using System;

using QuataTro.Util;
using QuataTro.Automation;
using QuataTro.Config.SymbolConfig;

#endregion //Using directives

namespace QuataTro.Config.SystemConfig
{
   [PrimaryInterfaceAttribute(typeof(QuataTro.Automation.IHmiScrnFile))]
   public class HmiScrnFile : IHmiScrnFile, ILocatable, IModifiable, ISymbol
   {
      string m_Name;
      long m_Size;
      long m_SizeLocal;
      DateTime m_Date;
      DateTime m_DateLocal;
      bool m_Use;
      string m_Status;
      string m_CMSStatus;
      string m_User;
      DateTime m_DateLocked;
      HmiScrnFileList m_OwnerList;
      HmiScreenFileStatus m_ScreenStatusCode;

      /// <summary>
      /// Shared by every instance; GetPropertyModifiableInfo builds it on its first call and reuses
      /// it afterwards.
      /// </summary>
      static PropertyModifiableInfoList m_PmiList;

      /// <summary>
      /// The owner may be null, which the Name setter and GetPropertyModifiableInfo allow for. The
      /// name is stored directly, so the duplicate check in the Name setter is not applied here.
      /// Status starts as "unknown", the same text the default branch of SetFileStatusData uses,
      /// and User stays null until it is set.
      /// </summary>
      public HmiScrnFile(HmiScrnFileList owner, string name)
      {
         m_OwnerList = owner;
         m_Name = name;
         m_CMSStatus = "";
         m_Status = "unknown";
      }

      /// <summary>
      /// Get and set the Name of the file.
      /// </summary>
      public string Name 
      { 
         get {return(m_Name);}
         set 
         {
            // The owner's indexer matches names ignoring case, so renaming to "MAIN" throws when
            // another entry is named "Main". Changing only the case of this file's own name
            // passes, because the match found is this instance.
            if(m_OwnerList != null)
            {
               IHmiScrnFile testScreen = m_OwnerList[value];
               if(testScreen != null  &&  this != testScreen)
                  throw new GEException(ExceptionResources.AddNameInUse, value);
            }
            m_Name = value;
         }
      }

      /// <summary>
      /// Get and set the size of the master screen file in bytes.
      /// </summary>
      public long Size 
      { 
         get {return(m_Size);}
         set {m_Size = value;}
      }

      /// <summary>
      /// Get and set the size of the local copy of the screen file in bytes.
      /// </summary>
      public long SizeLocal 
      { 
         get {return(m_SizeLocal);}
         set {m_SizeLocal = value;}
      }

      /// <summary>
      /// Get and set the date the master screen last downloaded.
      /// </summary>
      public DateTime Date
      { 
         get {return(m_Date);}
         set {m_Date = value;}
      }

      /// <summary>
      /// Get and set the date of the local copy of the screen.
      /// </summary>
      public DateTime DateLocal
      {
         get {return(m_DateLocal);}
         set {m_DateLocal = value;}
      }

      /// <summary>
      /// Determines whether the screen is to be available on the workstation.
      /// </summary>
      public bool Use
      { 
         get {return(m_Use);}
         set {m_Use = value;}
      }

      /// <summary>
      /// Formatted string of screen status.
      /// </summary>
      public string Status 
      { 
         get {return(m_Status);}
         set {m_Status = value;}
      }
     
      /// <summary>
      /// CMS Status.
      /// </summary>
      public string CMSStatus 
      { 
         get {return(m_CMSStatus);}
         set {m_CMSStatus = value;}
      }

      /// <summary>
      /// Name of user who set CMS status.
      /// </summary>
      public string User 
      { 
         get {return(m_User);}
         set {m_User = value;}
      }

      /// <summary>
      /// Date file was checked out.
      /// </summary>
      public DateTime DateLocked 
      { 
         get {return(m_DateLocked);}
         set {m_DateLocked = value;}
      }
      /// <summary>
      /// Read-only; only SetFileStatusData assigns the code.
      /// </summary>
      public HmiScreenFileStatus StatusCode 
      { 
         get {return(m_ScreenStatusCode);}
      }

      /// <summary>
      /// Screen file state derived from the status code (0, 1 or 2).
      /// </summary>
      public int NeededDownloadState
      {
         get
         {
            // Traced cases: OUT_OF_DATE with DateLocal earlier than Date gives 2, and OUT_OF_DATE
            // with DateLocal equal or later gives 1. UP_TO_DATE gives 1, MASTER_BUT_NO_LOCAL gives
            // 2, and LOCAL_BUT_NO_MASTER, NONEXISTENT and any other code give 0.
            switch(m_ScreenStatusCode)
            {
            case HmiScreenFileStatus.OUT_OF_DATE:
               if(DateLocal < Date) return(2);
               else return(1);

            case HmiScreenFileStatus.UP_TO_DATE:
               return(1);

            case HmiScreenFileStatus.MASTER_BUT_NO_LOCAL:
               return(2);
            }
            return(0);
         }
      }

      /// <summary>
      /// Sets all screen file status data
      /// </summary>
      /// <param name="fileSizeLocal">Size of the local file</param>
      /// <param name="fileDateLocal">Date of the local file</param>
      /// <param name="fileSize">Size of the master screen file</param>
      /// <param name="fileDate">Date of the master screen file</param>
      /// <param name="fileStatusCode">Status of the local screen file</param>
      /// <param name="use">If true, the screen file is enabled to be downloaded</param>
      public void SetFileStatusData(long fileSizeLocal, DateTime fileDateLocal, long fileSize, DateTime fileDate, HmiScreenFileStatus fileStatusCode, bool use)
      {
         // Use is stored first and the rest is delegated, so the five-argument overload leaves Use
         // as it was.
         m_Use = use;
         SetFileStatusData(fileSizeLocal, fileDateLocal, fileSize, fileDate, fileStatusCode);
      }
      public void SetFileStatusData(long fileSizeLocal, DateTime fileDateLocal, long fileSize, DateTime fileDate, HmiScreenFileStatus fileStatusCode)
      {
         // The plain setters are used, so none of these assignments goes through modification
         // tracking.
         Size      = fileSize;
         Date      = fileDate;
         DateLocal = fileDateLocal;
         SizeLocal = fileSizeLocal;
         m_ScreenStatusCode = fileStatusCode;
         // The status text is rebuilt from the code on every call, and codes not listed fall back
         // to "unknown".
         switch(fileStatusCode)
         {
         case HmiScreenFileStatus.LOCAL_BUT_NO_MASTER:
            Status = "Local but no Master";
            break;

         case HmiScreenFileStatus.MASTER_BUT_NO_LOCAL:
            Status = "Master but no Local";
            break;

         case HmiScreenFileStatus.NONEXISTENT:
            Status = "No Local or Master";
            break;

         case HmiScreenFileStatus.OUT_OF_DATE:
            Status = "Out of Date";
            break;

         case HmiScreenFileStatus.UP_TO_DATE:
            Status = "Up to Date";
            break;

         default:
            Status = "unknown";
            break;
         }
      }

      /// <summary>
      /// Sets the screen file's check out information
      /// </summary>
      /// <param name="fileCheckoutDate">The date of the file's check out</param>
      /// <param name="fileStatus">Status of the file after check out</param>
      /// <param name="fileCheckoutUser">User to check out the file</param>
      public void SetFileCheckoutData(DateTime fileCheckoutDate, string fileStatus, string fileCheckoutUser)
      {
         // The plain setters are used here, so checkout data is stored without modification
         // tracking.
         DateLocked = fileCheckoutDate;
         CMSStatus = fileStatus;
         User = fileCheckoutUser;
      }

      /// <summary>
      /// Name is read-only through the interface, so renames go only through the class's public
      /// setter.
      /// </summary>
      string IHmiScrnFile.Name 
      { 
         get {return(Name);}
      }
      bool IHmiScrnFile.Use 
      { 
         get {return(Use);}
         set 
         {
            // Nothing happens when the value is unchanged. CheckModify is called before the new
            // value is stored, and its result reaches UpdateDiffs only when the owner's
            // SysComponent is a workstation device.
            if(Use != value)
            {
               PropertyModifiableInfo modInfo = PropertyModifiableInfo.CheckModify("Use", this);
               Use = value;
               if(m_OwnerList.SysComponent is IWorkstationDevice)
                  PropertyModifiableInfo.UpdateDiffs(modInfo, m_OwnerList.SysComponent);
            }
         }
      }
      long IHmiScrnFile.Size 
      { 
         get {return(Size);}
      }
      long IHmiScrnFile.SizeLocal
      { 
         get {return(SizeLocal);}
      }
      DateTime IHmiScrnFile.Date
      { 
         get {return(Date);}
      }
      DateTime IHmiScrnFile.DateLocal
      {
         get {return(DateLocal);}
      }
      int IHmiScrnFile.NeededDownloadState
      {
         get {return(NeededDownloadState);}
      }
      HmiScreenFileStatus IHmiScrnFile.StatusCode 
      { 
         get {return(StatusCode);}
      }
      string IHmiScrnFile.Status 
      { 
         get {return(Status);}
      }
      string IHmiScrnFile.User 
      { 
         get {return(User);}
      }
      DateTime IHmiScrnFile.DateLocked 
      { 
         get {return(DateLocked);}
      }

      public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
      {
         // The list has four entries: Name and Use are YesWithCaveats with ReloadRequired, and
         // CMSStatus and DateLocked are No. DateLocked also gets DateTimeBlankConverterEx as its
         // type converter. Any other property name returns null.
         if(m_PmiList == null)
         {
            m_PmiList = new PropertyModifiableInfoList();
            m_PmiList.Add(new PropertyModifiableInfo("Name", Modifiable.YesWithCaveats, ChangeEffectLevel.ReloadRequired));
            m_PmiList.Add(new PropertyModifiableInfo("Use", Modifiable.YesWithCaveats, ChangeEffectLevel.ReloadRequired));
            m_PmiList.Add(new PropertyModifiableInfo("CMSStatus", Modifiable.No));

            PropertyModifiableInfo dateLockedInfo = new PropertyModifiableInfo("DateLocked", Modifiable.No);
            dateLockedInfo.CustomTypeConverter = new DateTimeBlankConverterEx();
            m_PmiList.Add(dateLockedInfo);
         }
         PropertyModifiableInfo pmi = m_PmiList[propName];
         if(pmi == null)
            return(null);

         // A YesWithCaveats entry becomes Yes only when there is an owner and that owner grants
         // the access. The upgrade is made on a clone, so the shared list entry stays
         // YesWithCaveats for later callers.
         if(pmi.Modifiable == Modifiable.YesWithCaveats 
            && m_OwnerList != null 
            && m_OwnerList.CanAccess(pmi.Access, authorizeModify) 
            && propName != "DateLocked")
         {
            pmi = pmi.Clone();
            pmi.Modifiable = Modifiable.Yes;
         }
         return(pmi);
      }

      public ILocatable Find(Locator loc, int index)
      {
         // The locator segment at index must equal this file's ID, and then the whole location
         // must also match.
         if(LocatorID != loc[index])
            return(null);

         if(Location == loc.Location) 
            return(this);

         return(null);
      }

      public string LocatorID
      {
         // This is the owner's prefix plus the name: with workstation ID "WS1" and name "Main" it
         // gives "WS1:HMIScreenFileList:Main", and without a workstation "HMIScreenFileList:Main".
         get {return(m_OwnerList.LocationPrefix + ":" + Name);}
      }

      public Locator Location
      {
         get 
         {
            // The ID is appended to the owner's location when the owner has one; otherwise a
            // locator holding only this ID is returned.
            if(m_OwnerList != null)
            {
               Locator listLoc = m_OwnerList.Location;
               if(listLoc != null)
               {
                  listLoc.Add(LocatorID);
                  return(listLoc);
               }
            }
            return(new Locator(LocatorID));
         }
      }

      public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
      {
         // The Name entry from the list above is YesWithCaveats or Yes, never No, so searchName
         // comes out true whatever the options are.
         bool searchName = (GetPropertyModifiableInfo("Name", false).Modifiable != Modifiable.No  ||  (options & QuataTro.Automation.SearchOptions.AllowEditBeforeReplacement) == 0);
         if(searchName  &&  SearchResults.SearchString(searchText, Name, howTo, options, true))
         {
            results.Add(this);
            return(true);
         }

         return(false);
      }

      public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
      {
         undoRecord = null;
         changeEffect = ChangeEffectLevel.NoEffect;
         // The undo record is prepared before the rename is tried, but it is returned only when
         // replaced ends up true.
         UndoRecord_PropertyChange undoRec = new UndoRecord_PropertyChange(this, "");
         bool replaced = false;
   
         string newName;
         if(SearchResults.ReplaceString(Name, out newName, toBeReplaced, toReplaceWith, howTo, options))
         {
            undoRec.AddChangedValue("Name", Name, newName, GetPropertyModifiableInfo("Name", false).ChangeLevel);
            // changeEffect is raised to the Name entry's change level, ReloadRequired, before the
            // rename is attempted.
            changeEffect = (ChangeEffectLevel)Math.Max((int)changeEffect, (int)GetPropertyModifiableInfo("Name", false).ChangeLevel);
            try
            {
               Name = newName;
               replaced = true;
            }
            catch(GEException e)
            {
               // Only a PropertyNotModifiable exception becomes a false result. Any other
               // exception propagates, including the name-in-use exception the Name setter throws
               // for a duplicate.
               if(e.ExceptionBaseText == ExceptionResources.PropertyNotModifiable)
                  replaced = false;
               else throw;
            }
         }
         if(replaced)
            undoRecord = undoRec;
      
         return(replaced);
      }
   }
}
