/*
 * Shows the files chosen for upload as tappable rows and shows the document name either as an
 * editable entry or as a read-only label. The constructor initialises the view model, subscribes
 * to its property changes, builds the rows and binds the name. After that, a "Files" change
 * rebuilds every row, and a "HasDocumentNameEditable" change rebinds the name. Tapping a row runs
 * the view model's show command with that row's file. The subscription is removed when listeners
 * are disposed, and the Android back button closes open action views before falling back to the
 * base behaviour.
 */
using NormeZo.DI;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Converters;
using NormeZo.UIComponents.Views.Labels;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component;
using NormeZo.Commons.Components;
using prinevio.Sources.Pages.Constants;
using NormeZo.Forms.Extras.Behaviors;
using prinevio.Sources.Pages.Upload.Components;
using System.Collections.Generic;
using SeldeTo.GED;
using prinevio.Sources.Model.Upload;
using System.ComponentModel;
using prinevio.Sources.Model.Upload.Extensions;

namespace prinevio.Sources.Pages.Upload.SelectionList
{
    public partial class UploadSelectionListPage : PeContentPage
    {
        /// <summary>
        /// Maps each file category to its icon, with Text and Unknow sharing one image; rows read
        /// it through the indexer, so a category not in the map would throw KeyNotFoundException
        /// while the list is built.
        /// </summary>
        private static readonly Dictionary<FileCategory, IconInfo> IconMap = new Dictionary<FileCategory, IconInfo>
        {
            {
                FileCategory.Image, new IconInfo
                {
                    Source = "upload_list_files_image.png",
                    Width = 19,
                    Height = 19
                }
            },
            {
                FileCategory.Pdf, new IconInfo
                {
                    Source = "upload_list_files_pdf.png",
                    Width = 19,
                    Height = 25
                }
            },
            {
                FileCategory.Text, new IconInfo
                {
                    Source = "upload_list_files_others_documents.png",
                    Width = 19,
                    Height = 25
                }
            },
            {
                FileCategory.Unknow, new IconInfo
                {
                    Source = "upload_list_files_others_documents.png",
                    Width = 19,
                    Height = 25
                }
            }
        };

        /// <summary>
        /// Holds an icon's image source and requested size; every Width is 19, matching the fixed
        /// width of the icon column.
        /// </summary>
        private struct IconInfo
        {
            public string Source;

            public double Height;

            public double Width;
        }

        /// <summary>
        /// The view model comes from the dependency resolver through the base constructor.
        /// Subscribing before UpdateScreen runs means any Files or HasDocumentNameEditable change
        /// it raises reaches HandleVmPropertyChanged.
        /// </summary>
        public UploadSelectionListPage() : base(DependencyResolver.Current.Resolve<UploadSelectionListViewModel>())
        {
            Vm.Init();
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Vm.PropertyChanged += HandleVmPropertyChanged;

            UpdateFilesList();

            FilesListLayout.Padding = UIConstants.OnePixel;
            Vm.UpdateScreen();
            InitDocumentName();
        }

        private void HandleVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as string literals, so renaming either view model
            // property silently stops the rebuild or rebind.
            if (e.PropertyName.Equals("Files"))
            {
                UpdateFilesList();
            }
            else if (e.PropertyName.Equals("HasDocumentNameEditable"))
            {
                InitDocumentName();
            }
        }

        private void InitDocumentName()
        {
            if (Vm != null)
            {
                if (Vm.HasDocumentNameEditable)
                {
                    // Only one of the two controls is bound to DocumentName.Value at a time;
                    // removing the other control's binding stops it from still mirroring the name
                    // after the mode switches.
                    DocumentNameLabel.RemoveBinding(UploadFileNameLabel.TextProperty);
                    DocumentNameEntry.SetBinding(EntrySelector.TextProperty, "DocumentName.Value");
                }
                else
                {
                    DocumentNameEntry.RemoveBinding(EntrySelector.TextProperty);
                    DocumentNameLabel.SetBinding(UploadFileNameLabel.TextProperty, "DocumentName.Value");
                }
            }
        }

        private void UpdateFilesList()
        {
            // Rows are rebuilt from scratch on each call rather than updated in place.
            FilesList.Children.Clear();

            // A null Files or a null Files.Value counts as zero files, so no rows are drawn and
            // the add button stays visible.
            int filesCount = (Vm.Files != null && Vm.Files.Value != null) ? Vm.Files.Value.Count : 0;

            if (filesCount > 0)
            {
                foreach (IUploadableFile uploadableFile in Vm.Files.Value)
                {
                    FileCategory fileCategory = uploadableFile.GetFileCategory();
                    Grid grid = new Grid
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        ColumnSpacing = 10
                    };
                    // Three columns: 19 units for the icon, the remaining width for the file name,
                    // and 10 units for the arrow.
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19) });// Icon
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });// File name
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10) });// Detail arrow
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    grid.Children.Add(
                        new Image
                        {
                            Source = IconMap[fileCategory].Source,
                            HeightRequest = IconMap[fileCategory].Height,
                            WidthRequest = IconMap[fileCategory].Width,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        },
                        0, 0
                    );
                    grid.Children.Add(
                        new UILabel
                        {
                            Text = uploadableFile.Name,
                            Style = StylesConstants.CONTENT_SIMPLE_TEXT,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        },
                        1, 0
                    );
                    grid.Children.Add(
                        new Image
                        {
                            Source = "default_content_arrow_next.png",
                            HeightRequest = 17,
                            WidthRequest = 10,
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        },
                        2, 0
                    );
                    // Each row is a 55-unit gesture view whose touch-up runs ShowCommand with this
                    // file as the parameter, so the view model knows which file was tapped.
                    FilesList.Children.Add(
                        new ZaltevanGestureView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HeightRequest = 55,
                            BackgroundColor = UIConstants.UPLOAD_SELECTION_LIST_FILES_LIST_BACKGROUND_COLOR,
                            SelectedItemColor = UIConstants.UPLOAD_SELECTION_LIST_FILES_LIST_SELECTED_BACKGROUND_COLOR,
                            Padding = new Thickness(10, 0, 10, 0),
                            TouchUpCommand = Vm.ShowCommand,
                            TouchUpCommandParameter = uploadableFile,
                            Children = { grid }
                        }
                    );

                    // A one-pixel separator follows every row, including the last.
                    FilesList.Children.Add(
                        new BoxView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            HeightRequest = UIConstants.OnePixel,
                            BackgroundColor = UIConstants.SEPARATOR_COLOR
                        }
                    );
                }
            }

            // Caps the list at five files: with 4 files the button shows, and with 5 or more it is
            // hidden.
            AddFileButton.IsVisible = filesCount < 5;
        }

        /// <summary>
        /// Detaching the handler stops the view model from keeping a reference to this page and
        /// calling into it after disposal.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            if (Vm != null)
            {
                Vm.PropertyChanged -= HandleVmPropertyChanged;
            }

            base.RemoveListenersOnDispose();
        }

        /// <summary>
        /// Typed shortcut to the view model held by the base page.
        /// </summary>
        public UploadSelectionListViewModel Vm => Vm<UploadSelectionListViewModel>();

        public override bool OnAndroidBackButtonPressed()
        {
            // While action views are open, the back press only closes them and returns true, so
            // the page itself is not left.
            if (Vm.HasActionViews)
            {
                Vm.ActionViewCloseCommand.Execute(null);
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }
    }
}
