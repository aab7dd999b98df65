/*
 * Pairs the display text with the image that an image combo box draws for one entry.
 */
using System.Drawing;

namespace MergeWizard.Components
{
    public class ImageComboBoxItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }

        public ImageComboBoxItem(string text, Image image)
        {
            Text = text;
            Image = image;
        }
    }
}
