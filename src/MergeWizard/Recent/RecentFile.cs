/*
 * One recent-file entry, written as a line holding the last-use time and the file name, separated
 * by a tab.
 */
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace MergeWizard.Recent
{
	class RecentFile
	{
		public DateTime LastDateOfUsage;
		public string FileName;

		public string ToFileString()
		{
			return LastDateOfUsage.ToString() + "\t" + FileName;
		}

		public RecentFile FromFileString(string fileString)
		{
			string[] fields = Regex.Split(fileString, "\t");
			// DateTime.ToString and DateTime.Parse both use the current culture.
			LastDateOfUsage = DateTime.Parse(fields[0]);
			FileName = fields[1];

			return this;
		}
	}
}
