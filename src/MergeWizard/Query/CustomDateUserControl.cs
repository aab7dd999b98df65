/*
 * Holds the date text being edited in a property-grid drop-down, and closes the drop-down through
 * the editor service on OK or Enter. It also tells whether the text parses as a date and gives the
 * parsed value.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MergeWizard.Query
{
	/// <summary>
	/// The drop-down of CustomDateUiEditor: a text box for the date and an OK button that closes it.
	/// </summary>
	public class CustomDateUserControl : UserControl
	{
		private TextBox dateTextBox;
		private Button okButton;
		private IWindowsFormsEditorService editorService;

		public CustomDateUserControl(string text, IWindowsFormsEditorService editorService)
		{
			InitializeComponent();
			dateTextBox.Text = text;
			this.editorService = editorService;
		}

		private void InitializeComponent()
		{
			dateTextBox = new TextBox();
			okButton = new Button();
			SuspendLayout();
			dateTextBox.Location = new System.Drawing.Point(3, 3);
			dateTextBox.Size = new System.Drawing.Size(140, 20);
			dateTextBox.KeyDown += new KeyEventHandler(dateTextBox_KeyDown);
			okButton.Location = new System.Drawing.Point(149, 2);
			okButton.Size = new System.Drawing.Size(40, 22);
			okButton.Text = "OK";
			okButton.Click += new EventHandler(okButton_Click);
			Controls.Add(dateTextBox);
			Controls.Add(okButton);
			Size = new System.Drawing.Size(192, 27);
			ResumeLayout(false);
			PerformLayout();
		}

		public bool IsValidValue
		{
			get
			{
				DateTime dateTime;
				// Parses with the current culture and keeps only the success flag, so text such as
				// "not a date" gives false.
				return DateTime.TryParse(dateTextBox.Text, out dateTime);
			}
		}

		public DateTime CustomDateTime
		{
			// Throws FormatException on text that does not parse, so check IsValidValue first.
			get { return DateTime.Parse(dateTextBox.Text); }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			editorService.CloseDropDown();
		}

		private void dateTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				editorService.CloseDropDown();
			}
		}
	}
}
