/*
 * Tests the QueryOptions rules: a Custom date mode without a custom date opens a window and is
 * refused, and clearing a custom date moves the mode off Custom. Reset empties only the custom
 * dates, and DefaultValue attributes must match a reset instance. The CustomDateUiEditor tests
 * give EditValue a scripted editor service in place of the PropertyGrid, so no window is shown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MergeWizard.Query;
using Xunit;

namespace MergeWizard.Tests
{
	public class QueryOptionsTests
	{
		/// <summary>
		/// Has no milliseconds, so its "yyyy-MM-dd HH:mm:ss" text loses nothing.
		/// </summary>
		private static readonly DateTime Date = new DateTime(2024, 5, 6, 7, 8, 9);

		private static QueryOptions NewOptions()
		{
			QueryOptions options = new QueryOptions();
			// The custom dates live in static fields, so without Reset one test's dates would leak
			// into the next.
			options.Reset();
			return options;
		}

		[Fact]
		public void DateFromCustomModeNeedsCustomDate()
		{
			QueryOptions options = NewOptions();
			// With no custom date set, choosing Custom opens a window and leaves the mode at Null.
			Assert.NotEmpty(Dialogs.CloseWhile(() => options.DateFromModeForFirstRecord = EDateFromMode.Custom));
			Assert.Equal(EDateFromMode.Null, options.DateFromModeForFirstRecord);

			options.DateFromCustomValue = new MyCustomDate(Date);
			options.DateFromModeForFirstRecord = EDateFromMode.Custom;
			Assert.Equal(EDateFromMode.Custom, options.DateFromModeForFirstRecord);

			Assert.NotEmpty(Dialogs.CloseWhile(() => options.DateFromCustomValue = new MyCustomDate(null)));
			Assert.Equal(EDateFromMode.Null, options.DateFromModeForFirstRecord);
			Assert.Equal("", options.DateFromCustomValue.DateTimeString);
		}

		[Fact]
		public void DateToCustomModeNeedsCustomDate()
		{
			QueryOptions options = NewOptions();
			options.DateToMode = EDateToMode.MaxDateTime;
			// A refused Custom here keeps the previous MaxDateTime, unlike the start date, which
			// falls to Null.
			Assert.NotEmpty(Dialogs.CloseWhile(() => options.DateToMode = EDateToMode.Custom));
			Assert.Equal(EDateToMode.MaxDateTime, options.DateToMode);

			options.DateToCustomValue = new MyCustomDate(Date);
			options.DateToMode = EDateToMode.Custom;
			Assert.Equal(EDateToMode.Custom, options.DateToMode);

			// Clearing the end date while in Custom mode opens a window and sets the mode to Null,
			// not back to MaxDateTime.
			Assert.NotEmpty(Dialogs.CloseWhile(() => options.DateToCustomValue = new MyCustomDate(null)));
			Assert.Equal(EDateToMode.Null, options.DateToMode);
		}

		[Fact]
		public void ResetEmptiesOnlyTheCustomDates()
		{
			QueryOptions options = NewOptions();
			options.DateFromCustomValue = new MyCustomDate(Date);
			options.DateToCustomValue = new MyCustomDate(Date);
			options.DateFromModeForFirstRecord = EDateFromMode.Custom;
			options.DateToMode = EDateToMode.Custom;
			options.UseDatetime2 = true;

			// Modes stay Custom even though their dates are now empty.
			options.Reset();

			Assert.Equal("", options.DateFromCustomValue.DateTimeString);
			Assert.Equal("", options.DateToCustomValue.DateTimeString);
			Assert.Equal(EDateFromMode.Custom, options.DateFromModeForFirstRecord);
			Assert.Equal(EDateToMode.Custom, options.DateToMode);
			Assert.True(options.UseDatetime2);
		}

		[Fact]
		public void SummaryTellsWhetherTheDatabasePrefixIsUsed()
		{
			QueryOptions options = NewOptions();
			// A reset instance gives the "won't" wording, and setting IgnoreDatabasePrefix to
			// false flips it.
			Assert.Equal("If both database and server are the same, database name prefix won't be used", options.GetSummary());
			options.IgnoreDatabasePrefix = false;
			Assert.Equal("If both database and server are the same, database name prefix will be used", options.GetSummary());
		}

		[Fact]
		public void DefaultValuesMatchANewInstance()
		{
			QueryOptions options = NewOptions();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(options))
			{
				DefaultValueAttribute defaultValue = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
				if (defaultValue != null)
					Assert.True(Equals(defaultValue.Value, property.GetValue(options)), property.Name);
			}
		}

		/// <summary>
		/// Stands for the PropertyGrid: its drop-down types into the control and clicks OK.
		/// </summary>
		private class TypingEditorService : IWindowsFormsEditorService, IServiceProvider
		{
			private readonly string typed;
			/// <summary>
			/// Holds the text the control showed before typing, which proves the editor passed the
			/// current value in.
			/// </summary>
			public string StartingText;
			public bool Closed;

			public TypingEditorService(string typed)
			{
				this.typed = typed;
			}

			/// <summary>
			/// Returns only after OK has been clicked, which calls CloseDropDown. Single throws if
			/// the control holds more or fewer than one TextBox or Button.
			/// </summary>
			public void DropDownControl(Control control)
			{
				TextBox textBox = control.Controls.OfType<TextBox>().Single();
				StartingText = textBox.Text;
				textBox.Text = typed;
				control.Controls.OfType<Button>().Single().PerformClick();
			}

			public void CloseDropDown()
			{
				Closed = true;
			}

			public DialogResult ShowDialog(Form dialog)
			{
				throw new NotSupportedException();
			}

			public object GetService(Type serviceType)
			{
				// Lets this object also serve as the provider given to EditValue; any other
				// service type gets null.
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}
		}

		[Fact]
		public void DropDownSetsTheTypedDate()
		{
			TypingEditorService service = new TypingEditorService("2024-05-06 07:08:09");
			// 2001-02-03 is formatted as "2001-02-03 00:00:00", the text the drop-down must show
			// before typing.
			MyCustomDate date = (MyCustomDate)new CustomDateUiEditor().EditValue(null, service, new MyCustomDate(new DateTime(2001, 2, 3)));
			Assert.Equal("2024-05-06 07:08:09", date.DateTimeString);
			Assert.Equal("2001-02-03 00:00:00", service.StartingText);
			Assert.True(service.Closed);
		}

		[Fact]
		public void DropDownEmptiesAnInvalidDate()
		{
			// Text that does not parse comes back as an empty custom date.
			MyCustomDate date = (MyCustomDate)new CustomDateUiEditor().EditValue(null, new TypingEditorService("not a date"), new MyCustomDate(Date));
			Assert.Equal("", date.DateTimeString);
		}

		[Fact]
		public void NoProviderLeavesTheValue()
		{
			MyCustomDate value = new MyCustomDate(Date);
			// With a null provider, EditValue returns the very same object it was given.
			Assert.Same(value, new CustomDateUiEditor().EditValue(null, null, value));
		}
	}
}
