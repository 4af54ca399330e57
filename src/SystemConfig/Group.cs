/*
 * Each Group is a node in a system's group tree. Its children are other Group objects, and its
 * Type says whether it is a user folder or a by-name reference to a device, tool or library
 * container. Parent is either the owning system or another group; TheSystem, Path and Location
 * each walk up that chain, and access checks go through the system's Protection. XML import reads
 * the name, desc and type attributes and builds a child Group for every nested Group element.
 * Export writes the same attributes and then each child Group.
 */
using System;
using System.Collections;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
    public class Group : IGroup
    {
        /// <summary>
        /// The same element name is matched on import and written on export, so child groups
        /// round-trip.
        /// </summary>
        public const string XmlElementName = "Group";

        private string name = null;
        private string description = null;
        private GroupType groupType;
        private ArrayList groups = null;
        /// <summary>
        /// Typed as object but expected to be an ISystem or IGroup; any other value makes TheSystem
        /// null, Path "" and Location null.
        /// </summary>
        private object m_Parent = null;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // A denied change is dropped silently; the check goes through TheSystem's
                // Protection, so a group with no system cannot take a description.
                if (CanAccess(AccessRight.Configuration, true))
                {
                    description = value;
                }
            }
        }

        public GroupType Type
        {
            get
            {
                return groupType;
            }
            set
            {
                groupType = value;
            }
        }

        /// <summary>
        /// The child list starts empty, and Type keeps its default until set.
        /// </summary>
        public Group(object parent)
        {
            m_Parent = parent;
            groups = new ArrayList(10);
        }

        public object Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }
        /// <summary>
        /// Returns the system to which this group belongs, null if it doesn't belong to a system
        /// </summary>
        public ISystem TheSystem
        {
            get
            {
                // Walks up through parent groups; e.g. a group under a group under a system
                // returns that system.
                if (Parent is ISystem)
                {
                    return Parent as ISystem;
                }
                else if (Parent is IGroup)
                {
                    return (Parent as IGroup).TheSystem;
                }
                return null;
            }
        }
        public ArrayList Groups
        {
            get
            {
                return groups;
            }
        }
        public string Path
        {
            get
            {
                // For example, system Plant, group Area, group Pumps gives the path
                // "Plant\Area\Pumps"; with a parent of neither kind, that level contributes "".
                if (Parent is ISystem)
                {
                    return ((ISystem) Parent).Name + '\\' + Name;
                }
                if (Parent is IGroup)
                {
                    return ((IGroup) Parent).Path + '\\' + Name;
                }
                return "";
            }
        }

        #region IXmlSerialize Members

        public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
        {
            name = reader.AttrToString("name");
            // desc is optional; when it is absent the description stays null.
            if (reader.HasAttribute("desc"))
            {
                description = reader.AttrToString();
            }
            string groupTypeString = reader.AttrToString("type");
            // The strings map onto the same four types that export writes; an unrecognized type
            // string leaves Type unchanged.
            if (groupTypeString == "Devref")
            {
                Type = GroupType.Devices;
            }
            else if (groupTypeString == "Toolref")
            {
                Type = GroupType.Tools;
            }
            else if (groupTypeString == "User")
            {
                Type = GroupType.User;
            }
            else if (groupTypeString == "Libraryref")
            {
                Type = GroupType.LibraryContainer;
            }
        }

        public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
        {
            if (reader.Name == XmlElementName)
            {
                // The child is parented to this group before import, and the true result tells the
                // reader this element was consumed; any other element gets false.
                Group group = new Group(this);
                reader.Import(group);
                groups.Add(group);
                return true;
            }
            return false;
        }
        public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
        {
            // A Type outside these four writes no type attribute, and import then leaves such a
            // group's Type at its default.
            if (Type == GroupType.Devices)
            {
                writer.WriteAttr("type", "Devref");
            }
            else if (Type == GroupType.Tools)
            {
                writer.WriteAttr("type", "Toolref");
            }
            else if (Type == GroupType.User)
            {
                writer.WriteAttr("type", "User");
            }
            else if (Type == GroupType.LibraryContainer)
            {
                writer.WriteAttr("type", "Libraryref");
            }
            writer.WriteAttr("name", Name);
            writer.WriteAttr("desc", Description);
        }
        public virtual void ExportXmlElements(IXmlTextWriterEx writer)
        {
            Group child = null;
            foreach(object obj in groups)
            {
                // Entries that are not Group objects are skipped rather than exported.
                child = obj as Group;
                if (child != null)
                {
                    writer.Export(child, XmlElementName);
                }
            }
        }

        #endregion

        #region IGroup Members

        public IGroup AddGroup(string name)
        {
            // Only AddGroup checks access; AddDevice, AddTool and AddLibraryContainer add their
            // reference groups without a check.
            if (!TheSystem.CanAccess(AccessRight.Configuration, true))
            {
                return null;
            }
            Group newGroup = new Group(this);
            newGroup.Name = name;
            newGroup.groupType = GroupType.User;
            Groups.Add(newGroup);
            return newGroup;
        }

        public IGroup AddDevice(IDevice dev)
        {
            // The reference stores only the device's name; DeviceInfo.DetachFromGroups later finds
            // it by that exact name.
            Group newGroup = new Group(this);
            newGroup.Name = dev.Name;
            newGroup.groupType = GroupType.Devices;
            Groups.Add(newGroup);
            return newGroup;
        }
        public IGroup AddTool(ITool tool)
        {
            Group newGroup = new Group(this);
            newGroup.Name = tool.Name;
            newGroup.groupType = GroupType.Tools;
            Groups.Add(newGroup);
            return newGroup;
        }
        public IGroup AddLibraryContainer(ILibraryContainer libraryContainer)
        {
            Group newGroup = new Group(this);
            newGroup.Name = libraryContainer.Name;
            newGroup.groupType = GroupType.LibraryContainer;
            Groups.Add(newGroup);
            return newGroup;
        }
        public ArrayList GetGroupList()
        {
            ArrayList groupList = new ArrayList();
            // Builds the list depth-first: each group is followed by all of its descendants, e.g.
            // children A (holding A1) and B give [A, A1, B].
            foreach (Group group in Groups)
            {
                groupList.Add(group);
                groupList.AddRange(group.GetGroupList());
            }
            return groupList;
        }
        public void Detach()
        {
            // The group is removed from its parent's list only when the parent is a Group or a
            // SystemConfig.
            if (Parent is QuataTro.Config.SystemConfig.Group)
            {
                (Parent as QuataTro.Config.SystemConfig.Group).Groups.Remove(this);
            }
            else if (Parent is QuataTro.Config.SystemConfig.SystemConfig)
            {
                (Parent as QuataTro.Config.SystemConfig.SystemConfig).Groups.Remove(this);
            }
            // Parent is cleared in every case, so afterwards TheSystem is null and Path is "".
            Parent = null;
        }
        #endregion

        #region IProtected Members

        public IProtection Protection
        {
            get
            {
                return TheSystem.Protection;
            }
        }

        public bool CanAccess(AccessRight right, bool authorize)
        {
            return Protection.CanAccess(right, authorize);
        }

        #endregion

        /// <summary>
        /// Static, so one list is shared by every Group; it is built on the first call.
        /// </summary>
        private static PropertyModifiableInfoList m_PmiList = null;

        public virtual PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
        {
            if (m_PmiList == null)
            {
                m_PmiList = new PropertyModifiableInfoList();
                m_PmiList.Add(new PropertyModifiableInfo("Name", Modifiable.Never));
                m_PmiList.Add(new PropertyModifiableInfo("Description", Modifiable.Yes, ChangeEffectLevel.Layout, AccessRight.Configuration));
            }

            PropertyModifiableInfo pmInfo = m_PmiList[propName];
            if (pmInfo == null)
            {
                // A property not in the list, anything other than Name or Description, gives null.
                return null;
            }
            else
            {
                if (pmInfo.Modifiable == Modifiable.Yes)
                {
                    if (!CanAccess(pmInfo.Access, authorizeModify))
                    {
                        // The shared cached entry is cloned before it is changed, so later callers
                        // still see Yes.
                        pmInfo = pmInfo.Clone();
                        // Reports No when access is denied and leaves Yes when granted.
                        pmInfo.Modifiable = Modifiable.No;
                    }
                    // else leave it as Yes
                }
                return pmInfo;
            }
        }

        #region ILocatable Members

        public string LocatorID
        {
            get
            {
                // For example, a group named Pumps gives "Group:Pumps".
                return "Group:" + Name;
            }
        }

        public Locator Location
        {
            get
            {
                if (Parent is IGroup)
                {
                    return ((IGroup)Parent).Location.Add(LocatorID);
                }
                else if (Parent is ISystem)
                {
                    return ((ISystem)Parent).Location.Add(LocatorID);
                }
                else
                {
                    return null;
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
            // Groups don't allow replacing so just return false
            undoRecord = null;
            // Nothing is replaced: no undo record, and the caller is told to clear matches.
            changeEffect = ChangeEffectLevel.ClearMatches;
            return false;
        }

        #endregion
    }
}
