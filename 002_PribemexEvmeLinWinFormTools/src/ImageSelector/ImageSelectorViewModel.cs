/*
 * Holds the state behind an image picker that shows either a bitmap loaded from a local file or an
 * image chosen from a resource catalogue supplied by ResoureHelper. Property setters drive the
 * flow. Choosing a category filters the catalogue, which rebuilds the size choices, which in turn
 * reruns the name and size search that fills QureyResoureImageInfo. Selecting a resource image or
 * a local path loads a bitmap into ImageFile, and its size picks the PictureBox sizing mode. The
 * constructor chooses local or resource mode from the starting image name, and Dispose releases
 * the helper and the bitmap read from disk.
 */
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.Common.MVVM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    public class ImageSelectorViewModel : NotifyPropertyChanged, System.IDisposable
    {

        /// <summary>
        /// Bitmap currently shown. It may be the owned localBitmap or a resource model's image, so
        /// replacing it here never disposes it.
        /// </summary>
        private Bitmap imageFile;
        public Bitmap ImageFile
        {
            get { return imageFile; }
            set
            {
                if (imageFile != value)
                {
                    imageFile = value;
                    if (value != null)
                    {
                        // Images larger than 65 pixels in either dimension are zoomed to fit, and
                        // smaller ones are centred at their own size; for example 64x80 zooms and
                        // 48x48 centres. A null image leaves the previous mode in place.
                        if (value.Height > 65 || value.Width > 65)
                        {
                            ImageStretch =PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            ImageStretch =PictureBoxSizeMode.CenterImage;
                        }
                    }
                    OnPropertyChanged("ImageFile");
                }
            }
        }
        private PictureBoxSizeMode _imageStretch;
        public PictureBoxSizeMode ImageStretch
        {
            get { return _imageStretch; }
            set
            {
                if (_imageStretch != value)
                {
                    _imageStretch = value;
                }
            }
        }
        private bool _isLocal;
        public bool IsLocal
        {
            get { return _isLocal; }
            set
            {
                if (_isLocal != value)
                {
                    _isLocal = value;
                    // Switching modes reloads the local file; when IsLocal becomes false,
                    // SetImageFile(true) does nothing.
                    SetImageFile(true);
                }
            }
        }
        private string _localFile;
        public string LocalFile
        {
            get { return _localFile; }
            set
            {
                if (_localFile != value)
                {
                    _localFile = value;
                    OnPropertyChanged("LocalFile");
                    SetImageFile(true);
                }
            }
        }
        /// <summary>
        /// Bitmap read from LocalFile and owned by this instance; it is disposed when a new file
        /// replaces it and in Dispose.
        /// </summary>
        private Bitmap localBitmap;
        /// <summary>
        /// The flag selects which source to refresh: true reloads the local file only while IsLocal
        /// is set, and false shows the selected resource image only while IsResources is set, so a
        /// call for the inactive source changes nothing.
        /// </summary>
        private void SetImageFile(bool blStatus)
        {
            if (blStatus)
            {
                if (IsLocal)
                {
                    if ( string.IsNullOrWhiteSpace(LocalFile) )
                    {
                        ImageFile = null;
                        return;
                    }
                    if (File.Exists(LocalFile))
                    {
                        // The old bitmap is detached first and disposed only after ImageFile
                        // points at the new one (or null), so the view is never left holding the
                        // disposed image; it is released even when the new file fails to load.
                        Bitmap oldLocal = localBitmap;
                        localBitmap = null;
                        try
                        {
                            localBitmap = new Bitmap(LocalFile);
                            ImageFile = localBitmap;
                        }
                        catch (Exception)
                        {
                            // A file that exists but cannot be read as an image clears the display
                            // instead of throwing.
                            ImageFile = null;
                        }
                        if (oldLocal != null)
                        {
                            oldLocal.Dispose();
                        }

                    }
                    else
                    {
                        ImageFile = null;
                        return;
                    }
                }

            }
            else
            {
                if (IsResources)
                {
                    if (SelectedResoureImage != null)
                    {
                        // Uses the image already cached on the model; unlike ChangreResourcesImage
                        // this path does not load it, so an image not loaded yet shows as nothing.
                        ImageFile = SelectedResoureImage.Image;
                    }
                    else
                    {
                        ImageFile = null;
                    }
                }
            }

        }

        private bool _isResources;
        public bool IsResources
        {
            get { return _isResources; }
            set
            {
                if (_isResources != value)
                {
                    _isResources = value;
                    OnPropertyChanged("IsResources");
                    // Turning resource mode on shows the current selection; turning it off leaves
                    // ImageFile as it was.
                    SetImageFile(false);
                }
            }
        }
        private List<ImageCategory> _resourcesCategoryList;
        public List<ImageCategory> ResourcesCategoryList
        {
            get { return _resourcesCategoryList; }
            set
            {
                if (_resourcesCategoryList != value)
                {
                    _resourcesCategoryList = value;
                    OnPropertyChanged("ResourcesCategoryList");
                }
            }
        }

        private ImageCategory _selectedResourcesCategory;
        public ImageCategory SelectedResourcesCategory
        {
            get { return _selectedResourcesCategory; }
            set
            {
                if (_selectedResourcesCategory != value)
                {
                    _selectedResourcesCategory = value;
                    ChangreResourcesCategory();
                }
            }
        }
        public List<ResoureImageModel> ResoureImageInfo { get; set; }

        private List<ResoureImageModel> _resoureImageCategoryInfo;
        public List<ResoureImageModel> ResoureImageCategoryInfo
        {
            get { return _resoureImageCategoryInfo; }
            set
            {
                if (_resoureImageCategoryInfo != value)
                {
                    _resoureImageCategoryInfo = value;
                    SetQureyResoureImageInfo();
                }
            }
        }

        private void SetQureyResoureImageInfo()
        {
            if (ResoureImageCategoryInfo != null)
            {
                // Builds the size filter choices: "All" first, then one entry per distinct
                // non-null FileSize in catalogue order; sizes "16", "32", "16" and null give All,
                // "16 pixels" and "32 pixels".
                var imageSizeInfo = ResoureImageCategoryInfo.GroupBy(item => item.FileSize);
                List<ImageSizeModel> imageSizes = new List<ImageSizeModel>();
                ImageSizeModel imageSize = new ImageSizeModel() { DispalyValue = "All", ItemValue = "All" };
                imageSizes.Add(imageSize);

                foreach (var group in imageSizeInfo)
                {
                    if (group.Key != null)
                    {
                        imageSize = new ImageSizeModel() { DispalyValue = group.Key + " pixels", ItemValue = group.Key };
                        imageSizes.Add(imageSize);
                    }
                }
                ImageSizes = imageSizes;
                // Order matters: selecting "All" reruns the search with the current text, then
                // resetting SearchName to empty reruns it unfiltered; on the first build
                // SearchName is still null, so only the second step fills QureyResoureImageInfo.
                SelectedImageSize = imageSizes[0];
                SearchName = "";
            }

        }

        private List<ResoureImageModel> _qureyResoureImageInfo;
        public List<ResoureImageModel> QureyResoureImageInfo
        {
            get { return _qureyResoureImageInfo; }
            set
            {
                if (_qureyResoureImageInfo != value)
                {
                    _qureyResoureImageInfo = value;
                    OnPropertyChanged("QureyResoureImageInfo");
                }
            }
        }

        private ResoureImageModel _selectedResoureImage;
        public ResoureImageModel SelectedResoureImage
        {
            get { return _selectedResoureImage; }
            set
            {
                if (_selectedResoureImage != value)
                {
                    _selectedResoureImage = value;
                    OnPropertyChanged("SelectedResoureImage");
                    ChangreResourcesImage();
                }
            }
        }

        private void ChangreResourcesCategory()
        {

            if(ResoureImageInfo != null)
            {

                ResoureImageCategoryInfo = ResoureImageInfo.Where(item =>
                            {
                                // Keeps images whose category is the selected one or lies under
                                // it, and drops images without a category. Assigning the result
                                // rebuilds the size list and the search results.
                                if(item.Category != null ? ImageCategory.IsSameOrUnder(item.Category, SelectedResourcesCategory.CategoryFull) :false)
                                {
                                    return true;
                                }
                                return false;
                            }).OrderBy(by=>by.Name).ToList() ;
                
            }
           
        }
        
        private void ChangreResourcesImage()
        {
            if (!IsResources)
            {
                return;
            }
            if (SelectedResoureImage == null)
            {
                ImageFile = null;
                return;
            }
            // Resource images are loaded lazily on first selection and cached on the model, so
            // later selections reuse them.
            if(SelectedResoureImage.Image == null)
            {
                SelectedResoureImage.Image = resoureHelper.GetResoureImage(SelectedResoureImage);
            }
            
            ImageFile = SelectedResoureImage.Image;

        }


        private List<ImageSizeModel> _imageSizes;
        public List<ImageSizeModel> ImageSizes
        {
            get { return _imageSizes; }
            set
            {
                if (_imageSizes != value)
                {
                    _imageSizes = value;
                    OnPropertyChanged("ImageSizes");
                }
            }
        }

        private ImageSizeModel _selectedImageSize;
        public ImageSizeModel SelectedImageSize
        {
            get { return _selectedImageSize; }
            set
            {
                if (_selectedImageSize != value)
                {
                    _selectedImageSize = value;
                    OnPropertyChanged("SelectedImageSize");
                    SearchWhere();
                }
            }
        }
        private String _searchName;
        public String SearchName
        {
            get { return _searchName; }
            set
            {
                if (_searchName != value)
                {
                    _searchName = value;
                    OnPropertyChanged("SearchName");
                    SearchWhere();
                }
            }
        }

        private void SearchWhere()
        {
            if (ResoureImageCategoryInfo == null)
            {
                return;
            }
            if (SearchName == null || SelectedImageSize == null)
            {
                return;
            }

            QureyResoureImageInfo = ResoureImageCategoryInfo.Where(item =>
                    {
                        // An image matches when the chosen size is "All" or equals its FileSize,
                        // and its name contains the search text ignoring case. For example, "ico"
                        // finds "SaveIcon", and empty search text matches every name.
                        if (SelectedImageSize.ItemValue == "All" || SelectedImageSize.ItemValue == item.FileSize)
                        {
                            if (item.Name.ToUpper().IndexOf(SearchName.ToUpper()) > -1)
                            {
                                return true;
                            }
                        }
                        return false;
                    }).ToList();
        }

        /// <summary>
        /// True only when ResoureHelper.InitResource succeeded; the catalogue is loaded and the
        /// helper disposed only in that case.
        /// </summary>
        public bool IsInitResource
        {
            get;
            private set;
        }

        ResoureHelper resoureHelper = new ResoureHelper();

        public ImageSelectorViewModel(string strFileImage, string strImageType)
        {
            try
            {
                // The helper decides from the starting name whether it is a local file; a local
                // start loads the file at once, otherwise resource mode is switched on with
                // nothing selected yet.
                IsLocal = resoureHelper.GetIsLocal(strFileImage);
                if (IsLocal)
                {
                    LocalFile = strFileImage;
                }
                else
                {
                    IsResources = !IsLocal;
                }
                IsInitResource = resoureHelper.InitResource();
                if (IsInitResource)
                {
                    ResoureImageInfo = resoureHelper.GetResoureInfo(strImageType);
                    if (ImageSelectorReal.IsRibbonBarfiltering)
                    {
                        // Drops catalogue entries whose category has "RibbonBar" as its second '|'
                        // separated segment, such as "Common|RibbonBar|Save"; categories with a
                        // single segment are kept.
                        ResoureImageInfo.RemoveAll(item => item.Category.Split('|').ElementAtOrDefault(1) =="RibbonBar");
                    }
                    
                    ResourcesCategoryList = resoureHelper.GetResouresCategory(ResoureImageInfo);
                    // The first category is marked as selected for the view, while the image list
                    // starts with the whole catalogue, which also builds the size choices and the
                    // first unfiltered result.
                    ResourcesCategoryList[0].IsSelected = true;
                    ResoureImageCategoryInfo = ResoureImageInfo;
                    if (IsResources)
                    {
                        // Preselects the resource whose Name equals the starting image name, which
                        // loads and shows it; after the first pass the setter ignores the repeated
                        // assignment.
                        ResoureImageModel fristImage = ResoureImageInfo.Where(item => item.Name == strFileImage).FirstOrDefault();
                        if (fristImage != null)
                        {
                            foreach (var item in ResourcesCategoryList)
                            {
                                SelectedResoureImage = fristImage;
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        public string OpenFileDialogTitle { get; set; }
        public string OpenFileDialogFilter { get; set; }
        public string ImageType { private get; set; }

        /// <summary>
        /// Resource images cached on the models are not disposed here, only the helper (when
        /// initialised) and the bitmap read from disk.
        /// </summary>
        public void Dispose()
        {
            if (IsInitResource)
            {
                resoureHelper.Dispose();
            }
            if (localBitmap != null)
            {
                localBitmap.Dispose();
                localBitmap = null;
            }
        }

        public void SetResoureImage(ResoureImageModel resoureImageModel)
        {
            // Loads the image through the helper and stores it on the model, replacing any cached
            // image without disposing it.
            resoureImageModel.Image = resoureHelper.GetResoureImage(resoureImageModel);
        }
    }
}
