using System;
using System.Globalization;

namespace MergeWizard.Query
{
	/// <summary>
	/// A date picked in CustomDateUiEditor's drop-down, kept as "yyyy-MM-dd HH:mm:ss";
	/// an empty string stands for no date.
	/// </summary>
	public class MyCustomDate
	{
		public string DateTimeString { get; set; }

		public MyCustomDate(DateTime? dateTime)
		{
			DateTimeString = dateTime.HasValue ? dateTime.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty;
		}

		public override string ToString()
		{
			return DateTimeString;
		}
	}
}
