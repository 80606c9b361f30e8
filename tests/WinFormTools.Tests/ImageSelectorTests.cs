/*
 * Exercises the picture selector through its window and through its view model. The window tests
 * set controls as a user would, click OK and read ImageFilePath: a built-in image comes back by
 * name and a file by its full path. A value given when the window opens decides whether it shows
 * the built-in list with that image selected or the file choice. The view-model test checks the
 * category filter on its own.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.ImageSelector;
using Xunit;

namespace WinFormTools.Tests
{
    /// <summary>
    /// Drives the selector window as a user does; the built-in images come from the resource
    /// module's stand-in (stubs/IdeResources).
    /// </summary>
    public class ImageSelectorTests
    {
        /// <summary>
        /// Searches all nested controls by name and takes the first match; a name that is not found
        /// makes the indexing throw.
        /// </summary>
        private static T Find<T>(Control view, string name) where T : Control
        {
            return (T)view.Controls.Find(name, true)[0];
        }

        private static ImageSelectorView Open(string value)
        {
            var view = new ImageSelectorView(value, "BIP", "Select Picture", "Pictures|*.png");
            // Show rather than ShowDialog lets the test keep running while the window is open.
            view.Show();
            return view;
        }

        [Fact]
        public void SelectorGivesTheChosenFileOrBuiltInImage()
        {
            // A built-in image chosen before is selected again, in its own category; the ribbon
            // bar's images are left out.
            ImageSelectorView view = Open("Copy!");
            var images = Find<ListView>(view, "lvImages");
            var categories = Find<TreeView>(view, "tvCategory");
            Assert.Equal("Toolbar|Edit", categories.SelectedNode.Name);
            Assert.Equal(new[] { "Copy!" }, images.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Empty(categories.Nodes.Find("Office|RibbonBar", true));

            images.Items.Cast<ListViewItem>().Single(i => i.Text == "Cut!").Selected = true;
            Find<Button>(view, "btnOK").PerformClick();
            Assert.True(view.IsStatusResult);
            Assert.Equal("Cut!", view.ImageFilePath);

            // A file.
            string file = Path.Combine(Path.GetDirectoryName(typeof(ImageSelectorTests).Assembly.Location),
                "IdeResources", "Toolbar", "File", "Open.bmp");
            view = Open("");
            Find<RadioButton>(view, "rbFile").Checked = true;
            Find<TextBox>(view, "tbFile").Text = file;
            Find<Button>(view, "btnOK").PerformClick();
            Assert.Equal(file, view.ImageFilePath);

            // A file chosen before opens as the file choice.
            view = Open(file);
            Assert.True(Find<RadioButton>(view, "rbFile").Checked);
            Assert.Equal(file, Find<TextBox>(view, "tbFile").Text);
            view.Close();
        }

        [Fact]
        public void ACategoryListsOnlyItsOwnImages()
        {
            var viewModel = new ImageSelectorViewModel("", "BIP");
            viewModel.ResoureImageInfo = new System.Collections.Generic.List<ResoureImageModel>
            {
                new ResoureImageModel { Name = "Cut!", Category = "Toolbar|Edit" },
                new ResoureImageModel { Name = "Find!", Category = "Toolbar|EditFind" },
            };
            // Only the full category string is set: Cut! matches it exactly, while Find!, whose
            // category merely starts with Toolbar|Edit, is left out.
            viewModel.SelectedResourcesCategory = new ImageCategory { CategoryFull = "Toolbar|Edit" };
            Assert.Equal(new[] { "Cut!" }, viewModel.ResoureImageCategoryInfo.Select(i => i.Name));
            viewModel.Dispose();
        }
    }
}
