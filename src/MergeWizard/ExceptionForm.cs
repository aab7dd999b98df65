/*
 * Builds a fixed-size error dialog that shows an error icon, the exception's message and its full
 * ToString text in a read-only scrolling box, which Close or Escape dismisses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MergeWizard
{
	/// <summary>
	/// Shows an exception's message and its whole text, as MyExceptionHandler.NewEx opens it.
	/// </summary>
	public class ExceptionForm : Form
	{
		private PictureBox errorPictureBox;
		private Label messageLabel;
		private TextBox detailsTextBox;
		private Button closeButton;

		public ExceptionForm(Exception ex)
		{
			// The controls only exist after InitializeComponent, so it must run before their text
			// is set.
			InitializeComponent();
			messageLabel.Text = ex.Message;
			detailsTextBox.Text = ex.ToString();
		}

		private void InitializeComponent()
		{
			errorPictureBox = new PictureBox();
			messageLabel = new Label();
			detailsTextBox = new TextBox();
			closeButton = new Button();
			SuspendLayout();
			errorPictureBox.Image = Properties.Resources._109_AllAnnotations_Error_64x64_72;
			errorPictureBox.Location = new Point(12, 12);
			errorPictureBox.Size = new Size(64, 64);
			messageLabel.Location = new Point(88, 12);
			messageLabel.Size = new Size(384, 64);
			detailsTextBox.Location = new Point(12, 88);
			detailsTextBox.Size = new Size(460, 200);
			detailsTextBox.Multiline = true;
			detailsTextBox.ReadOnly = true;
			detailsTextBox.ScrollBars = ScrollBars.Both;
			closeButton.Location = new Point(397, 300);
			closeButton.Size = new Size(75, 23);
			closeButton.Text = "Close";
			closeButton.Click += new EventHandler(closeButton_Click);
			ClientSize = new Size(484, 335);
			Controls.Add(errorPictureBox);
			Controls.Add(messageLabel);
			Controls.Add(detailsTextBox);
			Controls.Add(closeButton);
			CancelButton = closeButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Error";
			ResumeLayout(false);
			PerformLayout();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
