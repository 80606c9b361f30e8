/*
 * Hands out one lazily created instance of the XAML resource dictionary from which editors fetch
 * templates by key.
 */
using System.Windows;
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for EditorResources.xaml
    /// </summary>
    public partial class EditorResources : ResourceDictionary
    {
        public bool bShowingError = false;

        private static EditorResources instance;

        public EditorResources()
        {
            InitializeComponent();
        }

        public static EditorResources Instance
        {
            get
            {
                if (instance == null)
                {
                    // Reading PictureCache.pictureName right after creation forces PictureCache's
                    // static constructor to run if it has not yet, so the picture list is built
                    // along with the dictionary.
                    instance = new EditorResources();
                    //Load pre-exising pictures
                    string pictureName = PictureCache.pictureName;
                }
                return instance;
            }
        }
    }
}
