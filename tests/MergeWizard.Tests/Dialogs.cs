using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// QueryOptions keeps its custom dates in static fields, and every test drives WinForms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MergeWizard.Tests
{
	static class Dialogs
	{
		/// <summary>
		/// Runs action while a timer closes every open form, such as a MessageBox or a modal
		/// dialog, shows each to seen before closing it, and returns the forms it closed.
		/// </summary>
		public static List<Form> CloseWhile(Action action, Action<Form> seen = null)
		{
			List<Form> closed = new List<Form>();
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					{
						closed.Add(form);
						seen?.Invoke(form);
						form.Close();
					}
				};
				timer.Start();
				action();
			}
			return closed;
		}
	}
}
