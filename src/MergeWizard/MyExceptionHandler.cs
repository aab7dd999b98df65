/*
 * Shows the exception in a modal ExceptionForm and disposes the form once it closes.
 */
using System;
using System.Windows.Forms;

namespace MergeWizard
{
	public static class MyExceptionHandler
	{
		public static void NewEx(Exception ex)
		{
			using (ExceptionForm form = new ExceptionForm(ex))
				form.ShowDialog();
		}
	}
}
