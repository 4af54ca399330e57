/*
 * Holds a small offline record of a library container in a system: its name, library kind and
 * owning system. Like the device record, it locates itself through the system's group tree and
 * removes its LibraryContainer references from User groups. It renames by opening the library
 * through the system and disposing it afterwards. The LibType setter accepts only seven library
 * ComponentType values.
 */
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
    public class LibContainerInfo : ILibContainerInfo
    {
        //-------------------------------------------------------
        // DATA MEMBERS
        //-------------------------------------------------------
        private string m_Name = null;
        /// <summary>
        /// The initializer bypasses the setter check, so Null stands until a valid type is set.
        /// </summary>
        private ComponentType m_LibType = ComponentType.Null;
        private ISystem m_System = null;

        //---------------------------------------------------------------
        // CONSTRUCTOR
        //---------------------------------------------------------------
        public LibContainerInfo()
        {
        }

        public LibContainerInfo(ISystem system, string name, ComponentType libType)
            : this()
        {
            // Unlike the ILibraryContainer constructor, this one writes the fields directly, so
            // libType is not checked against the accepted list.
            m_System = system;
            m_Name = name;
            m_LibType = libType;
        }
        public LibContainerInfo(ILibraryContainer library)
            : this()
        {
            TheSystem = library.TheSystem;
            Name = library.Name;
            // Goes through the property, so a library type outside the accepted seven throws here.
            LibType = library.LibraryType;
        }
        #region IComponentInfo Members

        //-------------------------------------------------------
        // PROPERTIES
        //-------------------------------------------------------
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public ComponentType LibType
        {
            get
            {
                return m_LibType;
            }
            set
            {
                switch (value)
                {
                    case ComponentType.DeviceLibrary:
                    case ComponentType.ToolLibrary:
                    case ComponentType.BlockLibrary:
                    case ComponentType.EipLibrary:
                    case ComponentType.EgdLibrary:
                    case ComponentType.SymbolLibrary:
                    case ComponentType.SchematicLibrary:
                        m_LibType = value;
                        break;
                    default:
                        // Any other type, Null included, throws and leaves the previous value.
                        throw new GEException(ExceptionResources.UnrecognizedLibraryType, value);
                }
            }
        }
        public virtual bool CanCopy
        {
            get
            {
                // Every library record reports that it can be copied.
                return true;
            }
        }

        #endregion

        public ISystem TheSystem
        {
            get
            {
                return m_System;
            }
            set
            {
                m_System = value;
            }
        }
        public string WorkingDirectory
        {
            get
            {
                if (TheSystem == null || Name == null) 
                {
                    // Null when either the system or the name is missing; otherwise the system's
                    // working directory joined with the name.
                    return null;
                }
                return System.IO.Path.Combine(TheSystem.WorkingDirectory, Name);
            }
        }

        public string GetTypeName()
        {
            // Reports ProductLibrary whatever LibType holds.
            return ComponentType.ProductLibrary.ToString();
        }

        public void Rename(string newName)
        {
            if (TheSystem.IsComponentNameUsed(newName))
            {
                throw new GEException(ExceptionResources.CantRenameThisComponentDuplicateName, newName);
            }
            // Open this library
            ILibraryContainer libraryRefd = TheSystem.OpenLibrary(Name, null);
            if (libraryRefd == null)
            {
                // A library that cannot be opened also ends the rename with a GEException.
                throw new GEException(ExceptionResources.CantRenameThisComponentDuplicateName, newName);
            }
            else
            {
                // The opened library is disposed in the finally even if its rename throws; unlike
                // DeviceInfo.Rename, no folder is purged or renamed here.
                try
                {
                    // Call the object's own renaming mechanism
                    libraryRefd.Rename(newName);
                    // The name is read back from the library rather than copied from newName.
                    Name = libraryRefd.Name;
                }
                finally
                {
                    // close the library
                    libraryRefd.Dispose();
                }
            }
        }

        public string LocatorID
        {
            get
            {
                return "LibContainerInfo:" + Name;
            }
        }
        public Locator Location
        {
            get
            {
                // If no group holds this library, its locator hangs directly off the system's
                // location.
                IGroup parentGroup = TheSystem.FindGroup(TheSystem.Groups, this);
                if (parentGroup == null)
                {
                    return TheSystem.Location.Add(LocatorID);
                }
                else
                {
                    return parentGroup.Location.Add(LocatorID);
                }
            }
        }
        public ILocatable Find(Locator loc, int index)
        {
            return null;
        }
        public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
        {
            return false;
        }
        public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
        {
            // LibDevice's don't allow replacing so just return false
            undoRecord = null;
            // Nothing is replaced: no undo record, and the caller is told to clear matches.
            changeEffect = ChangeEffectLevel.ClearMatches;
            return false;
        }

        public void DetachFromGroups(IGroup group)
        {
            if (group == null)
            {
                foreach (IGroup aGroup in TheSystem.Groups)
                {
                    DetachFromGroups(aGroup);
                }
            }
            else if (group.Type == GroupType.User)
            {
                foreach (IGroup aGroup in group.Groups)
                {
                    // Only LibraryContainer children are compared, by exact case-sensitive name;
                    // the first match is removed and the loop stops, because the list just
                    // changed.
                    if (aGroup.Type == GroupType.LibraryContainer)
                    {
                        if (aGroup.Name == Name)
                        {
                            group.Groups.Remove(aGroup);
                            break;
                        }
                    }
                    else
                    {
                        DetachFromGroups(aGroup);
                    }
                }
            }
        }
    }
}
