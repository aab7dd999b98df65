/*
 * Holds the merge-generation options shown in a property grid, grouped by Category and explained
 * by Description attributes. The two custom date values are static fields, so every instance
 * shares them. The two mode setters check the custom values through GlobalVariables.QueryOptions.
 * Because those fields are shared, that check sees the same values as this instance. A custom
 * value must be set before its mode can be switched to Custom. Clearing a custom value while its
 * mode is Custom sets the mode back to Null.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace MergeWizard.Query
{
	public class QueryOptions
	{
		#region Private vars and default values
		/// <summary>
		/// These initial values match the DefaultValue attributes below. The property grid uses
		/// those attributes to mark changed values in bold and to choose what its reset command
		/// restores.
		/// </summary>
		private ERecordsOnTargetNotFoundOnSourceMode recordsOnTargetNotFoundOnSource = ERecordsOnTargetNotFoundOnSourceMode.UpdateDateTo;
		private EDateFromMode dateFromModeForFirstRecord = EDateFromMode.Null;
		/// <summary>
		/// Static, so a value set through any instance is seen by all instances.
		/// </summary>
		private static MyCustomDate dateFromCustomValue = new MyCustomDate(null);
		private EDateToMode dateToMode = EDateToMode.Null;
		private static MyCustomDate dateToCustomValue = new MyCustomDate(null);
		private bool useDatetime2 = false;
		private EDateToDateFromOverlap dateToDateFromOverlap = EDateToDateFromOverlap.DateToEqualsDateFrom;
		private bool ignoreDatabasePrefix = true;
		private bool showExtendedComments = false;
		#endregion

		#region Public properties
		[Category("SCD2 Settings")]
		[DefaultValue(ERecordsOnTargetNotFoundOnSourceMode.UpdateDateTo)]
		[Description("When record on source does not exists anymore (was deleted) than merge statement can react in one of three different ways:\n\n1) UpdateDateTo (default) - last (active) record on target is updated; DateTo is set to current date\n2) PhysicallyDelete (not recommended) - Records on target are physically deleted\n3) DoNothing (not recommended) - nothing is updated nor deleted")]
		public ERecordsOnTargetNotFoundOnSourceMode RecordsOnTargetNotFoundOnSource
		{
			get { return recordsOnTargetNotFoundOnSource; }
			set { recordsOnTargetNotFoundOnSource = value; }
		}

		[Category("SCD2 Settings")]
		[DefaultValue(EDateFromMode.Null)]
		[Description("When first record for given business key is inserted into the target table\nthan you can decide what value should be inserted into DateFrom column.\nPossible options are:\n\n1) Current date/time (default)\n2) Minimum date/time ('0001-01-01' or '1753-01-01')\n3) NULL\n4) <Custom> - you can set your own value")]
		public EDateFromMode DateFromModeForFirstRecord
		{
			get { return dateFromModeForFirstRecord; }
			set
			{
				// A rejected Custom only shows the error box. The field keeps its previous mode,
				// so callers get no exception.
				if (value == EDateFromMode.Custom && string.IsNullOrEmpty(GlobalVariables.QueryOptions.DateFromCustomValue.DateTimeString))
				{
                    MessageBox.Show("Define DateFromCustomValue first!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					dateFromModeForFirstRecord = value;
				}
			}
		}

		[Category("SCD2 Settings (Custom)")]
		[Editor(typeof(CustomDateUiEditor), typeof(UITypeEditor))]
		[Description("Define this value if you want to use Custom DateFromMode")]
		public MyCustomDate DateFromCustomValue
		{
			get { return dateFromCustomValue; }
			set
			{
				dateFromCustomValue = value;
				// The check runs after storing, so an empty value is still kept. Only the mode is
				// adjusted.
				if (string.IsNullOrEmpty(dateFromCustomValue.DateTimeString) && DateFromModeForFirstRecord == EDateFromMode.Custom)
				{
					// This goes through the mode setter, which accepts Null without any check.
					DateFromModeForFirstRecord = EDateFromMode.Null;
					MessageBox.Show("DateFromMode is set to the default value - Null.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		[Category("SCD2 Settings")]
		[DefaultValue(EDateToMode.Null)]
		[Description("When SCD2 record is either updated or deleted on source, you can decide what value should be inserted into DateTo column of the currently active record. Possible values are:\n\n1) Maximum date/time ('9999-12-31')\n2) NULL (default)\n3) <Custom> - you can set your own value")]
		public EDateToMode DateToMode
		{
			get { return dateToMode; }
			set
			{
				// Same rule as DateFromModeForFirstRecord: Custom is accepted only once
				// DateToCustomValue has text.
				if (value == EDateToMode.Custom && string.IsNullOrEmpty(GlobalVariables.QueryOptions.DateToCustomValue.DateTimeString))
				{
					MessageBox.Show("Define DateToCustomValue first!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					dateToMode = value;
				}
			}
		}

		[Category("SCD2 Settings (Custom)")]
		[Editor(typeof(CustomDateUiEditor), typeof(UITypeEditor))]
		[Description("Define this value if you want to use Custom DateToMode")]
		public MyCustomDate DateToCustomValue
		{
			get { return dateToCustomValue; }
			set
			{
				dateToCustomValue = value;
				// As with DateFromCustomValue, clearing the value while Custom is selected falls
				// back to Null and informs the user.
				if (string.IsNullOrEmpty(dateToCustomValue.DateTimeString) && DateToMode == EDateToMode.Custom)
				{
					DateToMode = EDateToMode.Null;
					MessageBox.Show("DateToMode is set to the default value - Null.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		[Category("SCD2 Settings")]
		[DefaultValue(false)]
		[Description("By default, DateFrom and DateTo have date range between '1753-01-01 00:00:00' and '9999-12-31 23:59:59'.\nIf you want to extent this range to range between '0001-01-01 00:00:00' and '9999-12-31 23:59:59'\nthan you should use datetime2 data type instead of datetime.\n\nBe aware that you should use datetime2 data type in your table design!")]
		public bool UseDatetime2
		{
			get { return useDatetime2; }
			set { useDatetime2 = value; }
		}

		[Category("SCD2 Settings")]
		[DefaultValue(EDateToDateFromOverlap.DateToEqualsDateFrom)]
		[Description("This option defines how DateTo of an old record and DateFrom of the new (active) record are overlapped. Possible options are:\n\n1) DateTo = DateFrom = Current\n2) DateTo = Current - 1 day, DateFrom = Current\n3) DateTo = Current, DateFrom = Current + 1 day\n\nOption 1 means that DateTo and DateFrom will have the same values.\nOption 2 means that DateFrom will have a value of a current date/time and DateTo will have a value of a current date/time minus 1 day\nOption 3 is very similar to Option 2. The only difference is that DateTo will have the value of current date/time and DateFrom will be current date/time plus one day.")]
		public EDateToDateFromOverlap DateToDateFromOverlap
		{
			get { return dateToDateFromOverlap; }
			set { dateToDateFromOverlap = value; }
		}

		[Category("Global Settings")]
		[DefaultValue(true)]
		[Description("Ignore database prefix when server and database\nare the same on source and target")]
		public bool IgnoreDatabasePrefix
		{
			get { return ignoreDatabasePrefix; }
			set { ignoreDatabasePrefix = value; }
		}

		[Category("Global Settings")]
		[DefaultValue(false)]
		[Description("...")]
		public bool ShowExtendedComments
		{
			get { return showExtendedComments; }
			set { showExtendedComments = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The summary reflects only IgnoreDatabasePrefix. The other options do not appear in it.
		/// </summary>
		public string GetSummary()
		{
			StringBuilder sb = new StringBuilder();
			if (IgnoreDatabasePrefix)
			{ sb.Append("If both database and server are the same, database name prefix won't be used"); }
			else
			{ sb.Append("If both database and server are the same, database name prefix will be used"); }

			return sb.ToString();
		}

		/// <summary>
		/// This empties the shared MyCustomDate objects in place and does not call the property
		/// setters. Neither mode is changed here, and no message box is shown.
		/// </summary>
		public void Reset()
		{
			DateFromCustomValue.DateTimeString = string.Empty;
			DateToCustomValue.DateTimeString = string.Empty;
		} 
		#endregion
	}
}
