/*
 * Checks that IconReader gives file icons of 16 by 16 pixels for Small and 32 by 32 for Large, and
 * a small open-folder icon; only sizes are asserted.
 */
using System.Drawing;
using Xunit;

namespace EMLtoPSTConverter.Tests
{
    public class IconReaderTests
    {
        [Fact]
        public void FileIconComesInTheAskedSize()
        {
            Assert.Equal(new Size(16, 16), IconReader.GetFileIcon("mail.eml", IconReader.IconSize.Small, false).Size);
            Assert.Equal(new Size(32, 32), IconReader.GetFileIcon("mail.eml", IconReader.IconSize.Large, true).Size);
        }

        [Fact]
        public void FolderIconComesBack()
        {
            Assert.Equal(new Size(16, 16), IconReader.GetFolderIcon(IconReader.IconSize.Small, IconReader.FolderType.Open).Size);
        }
    }
}
