/*
 * Starts the app as a single window whose docked PropertyGrid edits the shared query options, and
 * sends unhandled UI-thread exceptions to MyExceptionHandler.NewEx.
 */
using System;
using System.Windows.Forms;

namespace MergeWizard
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += (sender, e) => MyExceptionHandler.NewEx(e.Exception);

			Form form = new Form();
			form.Text = "Query options";
			form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = GlobalVariables.QueryOptions });
			Application.Run(form);
		}
	}
}
