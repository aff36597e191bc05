/*
 * Tests how ImageComboBox lays out one item in a 120 by 20 row, with a subclass that raises
 * OnDrawItem onto a bitmap. Images are checked by pixel colour. Text is checked by its first dark
 * column, compared with the same text drawn by the test at the x where the layout should put it.
 * That avoids hard-coding glyph offsets.
 */
using CustomControls;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace EMLtoPSTConverter.Tests
{
    public class ImageComboBoxTests
    {
        // Raises the control's DrawItem for its one item as Windows Forms does, over a bitmap.
        class DrawnComboBox : ImageComboBox
        {
            /// <summary>
            /// The item is added before drawing so it sits at index 0, the index the event
            /// arguments name.
            /// </summary>
            public Bitmap Draw(ComboItemBase item)
            {
                Items.Add(item);
                Bitmap bitmap = new Bitmap(120, 20);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // DrawItemState.None draws the item as neither selected nor focused.
                    OnDrawItem(new DrawItemEventArgs(graphics, Font, new Rectangle(0, 0, 120, 20), 0, DrawItemState.None));
                }
                return bitmap;
            }
        }

        readonly DrawnComboBox combo = new DrawnComboBox();

        static Bitmap Filled(Color color, int side)
        {
            Bitmap image = new Bitmap(side, side);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(color);
            }
            return image;
        }

        /// <summary>
        /// Scans column by column and returns the first x with a pixel below 100 in all three
        /// channels, or -1; pure red or blue pixels do not count, so image pixels are skipped and
        /// the text is found.
        /// </summary>
        static int FirstInkColumn(Bitmap bitmap)
        {
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    if (pixel.R < 100 && pixel.G < 100 && pixel.B < 100)
                    {
                        return x;
                    }
                }
            }
            return -1;
        }

        // Where the text's ink starts when drawn from x, as the control draws it.
        int TextInkAt(string text, int x)
        {
            Bitmap bitmap = new Bitmap(120, 20);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // 10 minus half the font height puts the text in the vertical middle of the
                // 20-pixel row.
                graphics.DrawString(text, combo.Font, Brushes.Black, x, 10 - combo.Font.Height / 2);
            }
            return FirstInkColumn(bitmap);
        }

        [Fact]
        public void ImageItemDrawsItsImageThenItsText()
        {
            Bitmap drawn = combo.Draw(new ImageComboBox.ImageItem("Inbox", Filled(Color.Red, 10)));
            // Red at columns 2 and 11 but not 12 puts the 10-pixel image at x 2, so the text
            // starts at 2 + 10 + 2 = 14.
            Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(2, 10).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(11, 10).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), drawn.GetPixel(12, 10).ToArgb());
            Assert.Equal(TextInkAt("Inbox", 14), FirstInkColumn(drawn));
        }

        [Fact]
        public void ImageCollectionItemDrawsEachImageLeftToRight()
        {
            ArrayList images = new ArrayList { Filled(Color.Red, 10), Filled(Color.Blue, 6) };
            Bitmap drawn = combo.Draw(new ImageComboBox.ImageCollectionItem("Sent", images));
            // Red spans 2 to 11 and blue 14 to 19, so each image starts 2 past the previous one,
            // and the text starts at 20 + 2 = 22.
            Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(2, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(14, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(19, 10).ToArgb());
            Assert.Equal(TextInkAt("Sent", 22), FirstInkColumn(drawn));
        }

        [Fact]
        public void PlainItemDrawsItsTextFromTwo()
        {
            // With no image the text starts at the same 2-pixel margin.
            Assert.Equal(TextInkAt("Drafts", 2), FirstInkColumn(combo.Draw(new ImageComboBox.ComboItemBase("Drafts"))));
        }
    }
}
