/*
 * Keeps tool records in insertion order and finds them by case-insensitive name or by position.
 */
using System;
using System.Collections;

using Automation = QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	public class ToolInfoList : Automation.IToolInfoList
	{
		#region Constructors
		public ToolInfoList()
		{
			tools = new ArrayList(10);
		}
		#endregion
		#region Method members
		#region IToolInfoList Members
		public Automation.IToolInfo Add(ToolInfo toolInfo)
		{
			// There is no duplicate check, so two entries may share a name, and name lookups then
			// return the first.
			tools.Add(toolInfo);
			return toolInfo;
		}

        public Automation.IToolInfo Add(Automation.ITool tool, Automation.ISystem sys)
		{
			// The record takes its system from the tool itself.
			ToolInfo wToolInfo = new ToolInfo(tool);
			tools.Add(wToolInfo);
			return wToolInfo;
		}

		public Automation.IToolInfo this[string name]
		{
			get
			{
				foreach(ToolInfo toolInfo in tools)
				{
					// Compares ignoring case with the invariant culture, so "pump1" finds "Pump1".
					// Returns null when nothing matches.
					if (String.Compare(name, toolInfo.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						return toolInfo;
					}
				}
				return null;
			}
		}

		public Automation.IToolInfo this[int idx]
		{
			get 
			{
				return (ToolInfo) tools[idx];
			}
		}

		public bool Remove(string name)
		{
			Automation.IToolInfo toolInfo;
			// Removes only the first case-insensitive match and reports whether one was found.
			toolInfo = this[name];
			if (toolInfo == null)
			{
				return false;
			}
			tools.Remove(toolInfo);
			return true;
		}
		#endregion

		#region IEnumerable Members
		public int Count
		{
			get
			{
				return tools.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return tools.GetEnumerator();
		}
		#endregion

		public string[] Names
		{
			get
			{
				string[] array = new string[tools.Count];
				for(int i = 0; i < tools.Count; i++)
				{
				    // Names come out in insertion order.
				    array[i] = this[i].Name;
				}
				return array;
			}
		}
		#endregion

		#region Data members
		private ArrayList tools;
		#endregion
	}
}
