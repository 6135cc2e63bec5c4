/*
 * Checks what MainWindow shows on start from the appended INI: window and title texts, options,
 * languages, images and links. It also checks how a bad INI or a link click is reported through
 * message boxes. Each test opens a window with Open and reads controls by name, while the harness
 * timer collects boxes in Boxes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DaldaVan.Tests
{
    public class StartTests : WindowTest
    {
        [Fact]
        public void ShowsTheWindowOfTheAppendedIni()
        {
            var w = Open(Ini());
            Assert.Equal("Test Downloader", w.Text);
            Assert.Equal("Test Title", Find<Label>(w, "label_Title").Text);
            var radios = Find<TableLayoutPanel>(w, "tableLayoutPanel1").Controls.OfType<RadioButton>().ToList();
            Assert.Equal(new[] { "First option", "Second option" }, radios.Select(r => r.Text));
            // The first option is checked by default.
            Assert.Equal(new[] { true, false }, radios.Select(r => r.Checked));
            Assert.Equal("Language:", Find<Label>(w, "langLabel").Text);
            var languages = Find<ComboBox>(w, "langComboBox");
            Assert.Equal(new[] { "English", "Deutsch" }, languages.Items.Cast<string>());
            // The first language is selected by default.
            Assert.Equal(0, languages.SelectedIndex);
            Assert.NotNull(w.BackgroundImage);
            Assert.NotNull(Find<PictureBox>(w, "pictureBox_Close").Image);
        }

        /// <summary>
        /// Cases: no start marker, no end marker, a line without = that the box quotes after a
        /// blank line, and an option whose URL keys belong to another option number, leaving it
        /// with none.
        /// </summary>
        [Theory]
        [InlineData("Title=No INI markers here\n", "Could not find valid INI")]
        [InlineData(";ADI--------\nTitle=Never ended\n", ";ADI-end---- not present")]
        [InlineData(";ADI--------\nTitle=T\nJust words\n;ADI-end----\n", "had no =\n\nJust words")]
        [InlineData(";ADI--------\nOption1=Lonely option\nOption2URL1=http://127.0.0.1:1/x.exe\n;ADI-end----\n", "\"Lonely option\" has no URLs")]
        public void ABadIniEndsInABoxAndTheWindowCloses(string content, string message)
        {
            var w = Open(content);
            // The box is shown and answered before the window disposes itself.
            Assert.True(Pump(() => w.IsDisposed));
            // Single returns the one box's text and fails if none or several were shown.
            Assert.Contains(message, Assert.Single(Boxes));
        }

        [Fact]
        public void LinksAreCutFromTheirTagsAndOneClickOpensOnce()
        {
            var w = Open(Ini());
            // Each anchor tag is cut from the text and becomes one link: for "Read <a ...>the
            // site</a>." the text is "Read the site.", Start is 5 for "Read " and Length 8 for
            // "the site", with LinkData holding the href.
            foreach (var expected in new[] {
                new { Name = "label_Description", Text = "Read the site.", Start = 5, Length = 8, Url = "http://example.com/d" },
                new { Name = "label_Finish", Text = "Done. See news", Start = 10, Length = 4, Url = "http://example.com/f" },
                new { Name = "linkLabel_finish2", Text = "Help is here", Start = 0, Length = 4, Url = "http://example.com/f2" } })
            {
                var label = Find<LinkLabel>(w, expected.Name);
                Assert.Equal(expected.Text, label.Text);
                var link = Assert.Single(label.Links.Cast<LinkLabel.Link>());
                Assert.Equal(new object[] { expected.Start, expected.Length, expected.Url }, new[] { link.Start, link.Length, link.LinkData });
            }

            // Mono cannot open an address: the click ends in the program's own error box, once.
            var finish = Find<LinkLabel>(w, "label_Finish");
            // Raising the event once stands for one click, so a single box shows the handler tried
            // to open the link once.
            Raise(finish, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(finish.Links[0]));
            Assert.Single(Boxes);
        }

        [Fact]
        public void TheClosePictureLightsUnderTheMouseAndClosesTheWindow()
        {
            var w = Open(Ini());
            var close = Find<PictureBox>(w, "pictureBox_Close");
            // Kept so the test can check that leaving restores this same image instance.
            var idle = close.Image;
            Raise(close, "OnMouseEnter", System.EventArgs.Empty);
            Assert.NotNull(close.Image);
            // Entering swaps in a different image.
            Assert.NotSame(idle, close.Image);
            Raise(close, "OnMouseLeave", System.EventArgs.Empty);
            Assert.Same(idle, close.Image);
            // A click on the picture closes the window.
            Raise(close, "OnClick", System.EventArgs.Empty);
            Assert.True(w.IsDisposed);
        }
    }
}
