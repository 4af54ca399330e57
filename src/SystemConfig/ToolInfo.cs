/*
 * Keeps a small record of a tool in a system (its name, tool type and owning system) and leaves
 * the real work to the system. It derives the tool's working folder from the system's folder,
 * builds its locator from its name, and removes its entries from job groups. It renames by opening
 * the full tool through the system, renaming it and disposing it. Search, replace and find do
 * nothing and report no result, and only two tool types report as copyable.
 */
using System;
using System.IO;
using System.ComponentModel;

using Util = QuataTro.Util;
using Automation = QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	public class ToolInfo : Automation.IToolInfo
	{
		#region Constructors
		/// <summary>
		/// Leaves all fields unset. TheSystem and Name must be assigned before Location,
		/// DetachFromGroups or Rename are used.
		/// </summary>
		public ToolInfo()
		{			
		}

		public ToolInfo(Automation.ISystem system, string name, 
			Automation.ComponentType dType) : this()
		{			
			m_System = system;

			m_Name = name;
			m_ToolType = dType;
		}

		/// <summary>
		/// Copies the name, type and system from the open tool and keeps no reference to the tool
		/// itself.
		/// </summary>
		public ToolInfo(Automation.ITool tool) : this()
		{
			m_Name = tool.Name;
			m_ToolType = tool.ToolType;
			m_System = tool.TheSystem;
		}
		#endregion
		#region Method members
		#region IToolInfo Members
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

		public Automation.ComponentType ToolType
		{
            get { return m_ToolType; }
		}

		public string GetTypeName()
		{
            return ToolType.ToString();
		}

		public Automation.ISystem TheSystem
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
                // Returns null rather than a partial path when either part is missing.
                if (this.TheSystem == null || this.Name == null)
                {
                    return null;
                }
                // Builds system working directory, then Tools, then tool type, then name; for
                // example Tools/IOTask/Pump1 under the system's folder.
                string wDir = Path.Combine(this.TheSystem.WorkingDirectory, "Tools");
                wDir = Path.Combine(wDir, GetTypeName());
                wDir = Path.Combine(wDir, this.Name);
                return wDir;
            }
		}

        public void DetachFromGroups(Automation.IGroup group)
        {
            // Passing null starts the walk at the system's top-level groups.
            if (group == null)
            {
                foreach (Automation.IGroup child in TheSystem.Groups)
                {
                    DetachFromGroups(child);
                }
            }
            else
            {
                // Only Job groups are searched directly. Component children whose name equals this
                // name exactly (case-sensitive) are removed, other children are searched
                // recursively, and groups of any other type are left alone.
                if (group.Type == Automation.GroupType.Job)
                {
                    foreach (Automation.IGroup comp in group.Groups)
                    {
                        if (comp.Type == Automation.GroupType.Component)
                        {
                            if (comp.Name == this.Name)
                            {
                                group.Groups.Remove(comp);
                                // Breaking right after Remove stops enumeration over the changed
                                // collection, so at most one match is removed per job group.
                                break;
                            }
                        }
                        else
                        {
                            DetachFromGroups(comp);
                        }
                    }
                }
            }
        }
        #endregion
        #region ILocatable Members

        public string LocatorID
        {
            get
            {
                // A tool named Pump1 gives "ToolInfo:Pump1".
                return "ToolInfo:" + this.Name;
            }
        }

        public Automation.Locator Location
        {
            get
            {
                // Appends this ID to the system's locator, so TheSystem must be set.
                return this.TheSystem.Location.Add(this.LocatorID);
            }
        }

        public Automation.ILocatable Find(Automation.Locator loc, int index)
        {
            return null;
        }

        #endregion

        #region ISearchable Members

        public virtual bool Search(string searchText, Automation.HowToSearch howTo, Automation.SearchOptions options, Automation.SearchResults results)
        {
            return false;
        }

        #endregion

        #region IReplaceable Members

        public bool Replace(string toBeReplaced, string toReplaceWith, Automation.HowToSearch howTo, Automation.SearchOptions options, Automation.SearchResults results, out Automation.IUndoRecord undoRecord, out Automation.ChangeEffectLevel changeEffect)
        {
            // The out values report no undo record and no effect because nothing is ever replaced.
            undoRecord = null;
            changeEffect = Automation.ChangeEffectLevel.None;
            return false;
        }

        #endregion
        #region ICopyable Members

        public virtual bool CanCopy
        {
            get
            {
                // Only OutputTrigger and IOTask tools report as copyable.
                switch (this.ToolType)
                {
                    case Automation.ComponentType.OutputTrigger:
                    case Automation.ComponentType.IOTask:
                        return true;
                    default:
                        return false;
                }
            }
        }
        #endregion

        #region IRenameable Members

        public void Rename(string newName)
        {
            // The duplicate check comes before the tool is opened, so a name already in use fails
            // without opening anything.
            if (TheSystem.IsComponentNameUsed(newName))
            {
                throw new Automation.GEException (Automation.ExceptionResources.CantRenameThisComponentDuplicateName, newName);
			}

            Automation.ITool tool = TheSystem.OpenTool(Name, null);
            if (tool == null)
            {
                throw new Automation.GEException(Automation.ExceptionResources.CantRenameDeviceNotFound);
            }
            try
            {
                tool.Rename(newName);
                // Takes the name back from the tool after renaming rather than assuming newName.
                Name = tool.Name;
            }
            finally
            {
                // Disposes the opened tool even when Rename throws.
                tool.Dispose();
            }
        }
        #endregion
		#endregion

		#region Data members
		private string m_Name;
		private Automation.ComponentType m_ToolType;
		private Automation.ISystem m_System;
		#endregion
	}
}
