/*
 * Holds a small offline record of a device: its name, type, product subtype and owning system. The
 * record is filled either from explicit values or by copying properties from an open IDevice. It
 * finds its place in the system's group tree. Location asks the system for the group holding it
 * and builds a locator under that group, or under the system. DetachFromGroups walks User groups
 * and removes the Devices entry carrying its name. Rename checks the new name against the system,
 * opens the device to rename it, updates its own name and folder, and disposes the device. Find,
 * Search and Replace never match anything.
 */
using System;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	/// <summary>
	/// This class holds basic information about a Device that resides in a .SDD file *offline*.
	/// This class is used in the composition's list of devices
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
		//-------------------------------------------------------
		// DATA MEMBERS
		//-------------------------------------------------------
		private string			m_Name;
		/// <summary>
		/// Set only by the constructors; DeviceType exposes it read-only.
		/// </summary>
		private ComponentType	deviceType;
        private ISystem         m_System = null;
        private string          m_ProductSubType = null;

		//---------------------------------------------------------------
		// CONSTRUCTOR & FACTORY METHODS
		//---------------------------------------------------------------
		public DeviceInfo() 
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name"></param>
        /// <param name="dType">The type of the device</param>
        public DeviceInfo(ISystem system, string name, ComponentType dType, string productSubType)
            : this()
		{
            m_System = system;
            m_Name = name;
            deviceType = dType;
            m_ProductSubType = productSubType;
        }
        public DeviceInfo(IDevice device)
            : this()
        {
            // Property values are read once here, so later changes to the device's name or subtype
            // are not seen by this record.
            m_Name = device.Name;
            deviceType = device.DeviceType;
            m_System = device.TheSystem;
            m_ProductSubType = device.ProductSubType;
        }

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

        /// <summary>
        /// Readonly property
        /// </summary>
        public ComponentType DeviceType
        {
            get { return deviceType; }
        }

        public string GetTypeName()
        {
            return DeviceType.ToString();
        }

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


        // First search for item in the SynoptSys's structure; if found then remove it
        public void DetachFromGroups(IGroup group)
        {
            if (group == null)
            {
                // A null group means start from every top-level group of the system, so TheSystem
                // must be set.
                foreach (IGroup aGroup in TheSystem.Groups)
                {
                    DetachFromGroups(aGroup);
                }
            }
            else if (group.Type == GroupType.User)
            {
                // Only User groups are searched. Devices children are compared by exact,
                // case-sensitive name, and other children are recursed into, though recursion does
                // nothing unless the child is a User group.
                foreach (IGroup aGroup in group.Groups)
                {
                    if (aGroup.Type == GroupType.Devices)
                    {
                        if (aGroup.Name == Name)
                        {
                            group.Groups.Remove(aGroup);
                            // Only the first match in this group is removed; stopping here matters
                            // because the foreach cannot go on over a list that was just changed.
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
        public string ProductSubType
        {
            get
            {
                return m_ProductSubType;
            }
            set
            {
                m_ProductSubType = value;
            }
        }

        public bool SupportsBatchCommands
        {
            get
            {
                switch (DeviceType)
                {
                    // VectraDevice is the only type that reports batch command support.
                    case ComponentType.VectraDevice:
                        return true;
                }
                return false;
            }
        }

        #region ILocatable Members

        public string LocatorID
        {
            // For example, a device named Pump1 gives "DeviceInfo:Pump1".
            get { return "DeviceInfo:" + Name; }
        }

        public Locator Location
        {
            get
            {
                IGroup parentGroup = TheSystem.FindGroup(TheSystem.Groups, this);
                // If no group holds this device, its locator hangs directly off the system's
                // location.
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

        public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo,
            SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
        {
            // LibDevice's don't allow replacing so just return false
            undoRecord = null;
            // Nothing is replaced: no undo record, and the caller is told to clear matches.
            changeEffect = ChangeEffectLevel.ClearMatches;
            return false;
        }

        #endregion

        #region IComponentInfo Members

        public virtual bool CanCopy
        {
            get
            {
                // The thirteen device types listed below return true; every other type returns
                // false.
                switch (DeviceType)
                {
                    case ComponentType.VectraDevice:
                    case ComponentType.ComponentModbusTcpServerDevice:
                    case ComponentType.ComponentModbusClientDevice:
                    case ComponentType.IntouchSystem:
                    case ComponentType.VectraPlc5Device:
                    case ComponentType.VectraSlcDevice:
                    case ComponentType.VectraVmeDevice:
                    case ComponentType.VectraFIPIODevice:
                    case ComponentType.VectraCEDevice:
                    case ComponentType.ComponentEgdDevice:
                    case ComponentType.SymbolCommunity:
                    case ComponentType.ComponentPowerlinkDevice:
                    case ComponentType.ComponentCCLinkDevice:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Renames the device on the hard drive unless there is already a device with the desired new name in which
        /// case it throws an exception.
        /// </summary>
        /// <param name="newName"></param>
        public void Rename(string newName)
        {
            // The duplicate check runs before anything on disk is touched.
            if (m_System.IsComponentNameUsed(newName))
            {
                throw new GEException(ExceptionResources.CantRenameThisComponentDuplicateName, newName);
            }
            else    // rename this device as well as its directory
            {
                // First ensure that the directory name is NOT already used
                m_System.PurgeDeleteFolder(newName);

                // Open this device
                string currentProductName = Name;
                // By this point PurgeDeleteFolder has already run for newName, even if opening the
                // device then fails.
                IDevice devThis = m_System.OpenDevice(Name, null);
                if (devThis == null)
                {
                    throw new GEException(ExceptionResources.CantRenameDeviceNotFound);
                }
                else
                {
                    // The finally disposes the opened device whether the rename succeeds or
                    // throws; if the device's own rename throws, Name and the folder keep their
                    // old values.
                    try
                    {
                        // Call the object's own renaming mechanism
                        ((IRenameable)devThis).Rename(newName);
                        // The name is read back from the device rather than copied from newName.
                        // The old name was saved in currentProductName beforehand, because
                        // RenameFolder needs it after Name has changed.
                        Name = devThis.Name;
  
                        // rename the directory as well
                        m_System.RenameFolder(currentProductName, newName);
                    }
                    finally
                    {
                        // close the device
                        devThis.Dispose();
                    }
                }
            }
        }
        #endregion
    }
}
