/*
 * Holds a named list of string choices and the one currently selected. The selection starts at the
 * greatest choice, and only values already in the list are accepted.
 */
namespace QuataTro.Config.SystemConfig
{
    using System;

    using Automation = QuataTro.Automation;

    public class ComponentOptions
	{
		#region Constructors
		public ComponentOptions(string optionName, string[] choices)
        {
            m_Name = optionName;
            m_Choices = choices;
            // Choices must be assigned before this call because the default selection is computed
            // from them.
            m_Choice = SelectLatestVersion();            
		}
		#endregion

		#region Data members
        private string m_Name;
		private string[] m_Choices;
		private string m_Choice;

		public string Choice
		{
			get { return m_Choice; }
			set
            {
                // Matching is exact and case-sensitive. A value not in the list throws and leaves
                // the current choice unchanged, so with no choices every assignment throws.
                foreach (string choice in m_Choices)
                {
                    if (choice == value)
                    {
                        m_Choice = value;
                        return;
                    }
                }
                
                throw new Automation.GEException(Automation.ExceptionResources.InvalidOption,
                    new object[] { value, m_Name });
            }
		}

		public string[] Choices
		{
			get { return m_Choices; }
		}

        private string SelectLatestVersion()
        {
            // Picks the greatest choice by culture-sensitive string comparison. For {"V01.02.03A",
            // "V02.00.00B"} it returns "V02.00.00B", and with no choices it returns an empty
            // string.
            string wLatestVersion = "";

            if (m_Choices.Length > 0)
            {                
                wLatestVersion = m_Choices[0];
                foreach (string choice in m_Choices)
                {
                    if (String.Compare(choice, wLatestVersion) > 0)
                    {
                        wLatestVersion = choice;
                    }
                }
            }

            return wLatestVersion;
        }
        #endregion Data members
    }
}
