/*
 * A combo box that draws each entry as a square image followed by its text. SetImagedItems keeps a
 * list of image items and fills the base Items with only their texts, so the draw handler finds an
 * entry's image at the same index. Rows beyond that list get only the background and focus
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MergeWizard.Components
{
    public class ImageComboBox : ComboBox
    {
        /// <summary>
        /// Parallel to Items: index i here describes Items[i], which holds only the text.
        /// </summary>
        private List<ImageComboBoxItem> _imagedItems = new List<ImageComboBoxItem>();

        public ImageComboBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            DrawItem += new DrawItemEventHandler(ImageComboBox_DrawItem);
        }

        public void SetImagedItems(ImageComboBoxItem[] items)
        {
            _imagedItems.Clear();
            _imagedItems.AddRange(items);
            Items.Clear();
            Items.AddRange(_imagedItems.Select(t => t.Text).ToArray());
        }

        private void ImageComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font font = ((ComboBox)sender).Font;
            e.DrawBackground();
            e.DrawFocusRectangle();

            // The index is -1 when the control draws with no item, for example the edit area of an
            // empty box.
            if (e.Index < 0 || e.Index >= _imagedItems.Count)
                return;

            ImageComboBoxItem item = null;

            // The image box is a square as tall as the row, anchored at x 0; a 16-pixel row gives
            // a 16x16 image.
            Rectangle r = new Rectangle(0, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
            int squareSide = (r.Width < r.Height ? r.Width : r.Height);
            r.Width = r.Height = squareSide;

            try
            {
                item = _imagedItems[e.Index];
            }
            catch (InvalidCastException)
            {
                e.Graphics.DrawString(_imagedItems[e.Index].ToString(), Font, new SolidBrush(ForeColor), e.Bounds);
                return;
            }

            e.Graphics.DrawImage(item.Image, r);
            using (SolidBrush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(item.Text, font, brush,
                    new Rectangle(e.Bounds.X + r.Width + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
        }
    }
}
