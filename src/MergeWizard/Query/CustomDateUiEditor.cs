/*
 * A property grid editor that edits a date in a drop-down CustomDateUserControl and returns the
 * result wrapped in a new MyCustomDate.
 */
using System;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel;

namespace MergeWizard.Query
{
	[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	class CustomDateUiEditor : UITypeEditor
	{
		private IWindowsFormsEditorService editorService;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null)
			{
				// Kept in a field, so a null provider reuses the service from an earlier call.
				editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			}

			// Without an editor service the value is returned unchanged.
			if (editorService != null)
			{
				CustomDateUserControl customDateUserControl = new CustomDateUserControl(value.ToString(), editorService);
				editorService.DropDownControl(customDateUserControl);
				// DropDownControl blocks until the drop-down closes. If the entry was not valid,
				// the old value is replaced by an empty MyCustomDate rather than kept.
				if (customDateUserControl.IsValidValue)
				{
					value = new MyCustomDate(customDateUserControl.CustomDateTime);
				}
				else
				{
					value = new MyCustomDate(null);
				}
			}

			return value;
		}

		public override bool IsDropDownResizable
		{
			get { return false; }
		}
	}
}
