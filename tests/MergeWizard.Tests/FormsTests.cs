/*
 * Tests the WinForms pieces by running each blocking call under Dialogs.CloseWhile, which inspects
 * and closes whatever window opens. Drawing and binding are then checked by reading back pixels or
 * item texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MergeWizard.Components;
using MergeWizard.Recent;
using Xunit;

namespace MergeWizard.Tests
{
	public class FormsTests
	{
		[Fact]
		public void StartOpensTheQueryOptionsGrid()
		{
			// Main is private, so it is found by reflection and invoked with a null target because
			// it is static.
			MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			PropertyGrid grid = null;
			// Main blocks in Application.Run until the timer closes its form, so the callback must
			// take the grid while the form is still open.
			List<Form> closed = Dialogs.CloseWhile(() => main.Invoke(null, null), window => grid = window.Controls.OfType<PropertyGrid>().Single());

			Assert.Equal("Query options", closed.First().Text);
			Assert.Equal(DockStyle.Fill, grid.Dock);
			Assert.Same(GlobalVariables.QueryOptions, grid.SelectedObject);
		}

		[Fact]
		public void NewExShowsTheExceptionUntilClosed()
		{
			Exception ex = new InvalidOperationException("Connection lost");
			List<string> texts = null;
			List<Form> closed = Dialogs.CloseWhile(() => MyExceptionHandler.NewEx(ex), shown => texts = shown.Controls.Cast<Control>().Select(control => control.Text).ToList());

			Assert.Contains("Connection lost", texts);
			Assert.Contains(ex.ToString(), texts);
			// Exactly one ExceptionForm must have appeared, and it must be disposed once closed.
			Assert.True(closed.OfType<ExceptionForm>().Single().IsDisposed);
		}

		/// <summary>
		/// Exposes the protected OnDrawItem so that an item can be drawn onto a bitmap without
		/// showing the control.
		/// </summary>
		private class DrawableImageComboBox : ImageComboBox
		{
			public void Draw(DrawItemEventArgs e)
			{
				OnDrawItem(e);
			}
		}

		[Fact]
		public void ImageComboBoxDrawsImageThenText()
		{
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red))
				g.Clear(Color.Red);
			DrawableImageComboBox box = new DrawableImageComboBox();
			box.SetImagedItems(new[] { new ImageComboBoxItem("First", red), new ImageComboBoxItem("Second", red) });
			Assert.Equal(new[] { "First", "Second" }, box.Items.Cast<string>());

			Bitmap canvas = new Bitmap(120, 16);
			using (Graphics g = Graphics.FromImage(canvas))
				box.Draw(new DrawItemEventArgs(g, box.Font, new Rectangle(0, 0, 120, 16), 1, DrawItemState.None, Color.Black, Color.White));

			// Pixel (8,8) falls inside a 16x16 image drawn at the left edge, so it must be red.
			Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(8, 8).ToArgb());
			// Looks for text in columns 18 to 117 of all 16 rows: any pixel with brightness below
			// 0.5 on the white background counts as drawn text.
			bool textDrawn = Enumerable.Range(18, 100).Any(x => Enumerable.Range(0, 16).Any(y => canvas.GetPixel(x, y).GetBrightness() < 0.5));
			Assert.True(textDrawn);
		}

		[Fact]
		public void RecentFileRoundTrips()
		{
			DateTime used = new DateTime(2024, 5, 6, 7, 8, 9, 500);
			RecentFile file = new RecentFile { LastDateOfUsage = used, FileName = "/tmp/merge.xml" };

			RecentFile read = new RecentFile().FromFileString(file.ToFileString());

			// Only whole seconds survive the file string, so 07:08:09.500 reads back as 07:08:09.
			Assert.Equal(used.AddMilliseconds(-500), read.LastDateOfUsage);
			Assert.Equal("/tmp/merge.xml", read.FileName);
			// A string holding only a date, with no file name, must throw
			// IndexOutOfRangeException.
			Assert.Throws<IndexOutOfRangeException>(() => new RecentFile().FromFileString(used.ToString()));
		}

		[Fact]
		public void ComboItemsShowTheirText()
		{
			// Without a BindingContext, setting DataSource would not fill Items while the combo is
			// not on a shown form.
			ComboBox combo = new ComboBox { BindingContext = new BindingContext(), DisplayMember = "Text" };
			combo.DataSource = new List<TransformationGridComboItem>
			{
				new TransformationGridComboItem("CustomerId", false, ETransformationGridComboItemType.BusinessKey),
				new TransformationGridComboItem("ValidFrom", true, ETransformationGridComboItemType.DateFrom)
			};

			// GetItemText goes through DisplayMember, so each item shows its Text property.
			Assert.Equal(new[] { "CustomerId", "ValidFrom" }, combo.Items.Cast<object>().Select(combo.GetItemText));
		}
	}
}
