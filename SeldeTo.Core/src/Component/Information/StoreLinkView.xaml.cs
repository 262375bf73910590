/*
 * Shows an app entry with an icon, a title, a subtitle and an action image, switching the title
 * and action image between an "open" and a "download" variant according to CanOpen. Each bindable
 * property's propertyChanged callback writes its new value straight into a named child element
 * instead of going through bindings. The title and image depend on several properties at once, so
 * their callbacks call the two private update methods, which recompute the shown variant from the
 * current values. InitializeComponent must run before any of these writes, because every callback
 * dereferences a named child.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components;

namespace SeldeTo.Core.Component.Information
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreLinkView : ZaltevanGestureView
    {
        public StoreLinkView()
        {
            // Creates the named children (AppIcon, OpenOrDownloadImage, the two labels,
            // Separator); the update call below and every property callback would dereference null
            // without it.
            InitializeComponent();
            // Syncs the image once with the defaults: CanOpen is false and DownloadAppIconSource
            // is null, so the image source starts as null. The title label is not written here; it
            // is first written when CanOpen, OpenTitle or DownloadTitle changes.
            UpdateOpenOrDownloadImage();
        }

        /// <summary>
        /// Main app icon, copied to AppIcon.Source as is and unaffected by CanOpen.
        /// </summary>
        public static readonly BindableProperty AppIconSourceProperty =
            BindableProperty.Create(
                propertyName: "AppIconSource",
                returnType: typeof(ImageSource),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.AppIcon.Source = (ImageSource)newValue;
                });

        public ImageSource AppIconSource
        {
            get { return (ImageSource)GetValue(AppIconSourceProperty); }
            set { SetValue(AppIconSourceProperty, value); }
        }



        /// <summary>
        /// Switch between the two variants. Both the image and the title depend on it, so its
        /// callback refreshes both. Example: setting it to true makes the image OpenAppIconSource
        /// and the title OpenTitle. Bindable properties only raise propertyChanged on an actual
        /// change, so assigning false while it is already false does nothing.
        /// </summary>
        public static readonly BindableProperty CanOpenProperty =
            BindableProperty.Create(
                propertyName: "CanOpen",
                returnType: typeof(Boolean),
                declaringType: typeof(StoreLinkView),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.UpdateOpenOrDownloadImage();
                    view.UpdateOpenOrDownloadTitle();
                });

        public bool CanOpen
        {
            get { return (bool)GetValue(CanOpenProperty); }
            set { SetValue(CanOpenProperty, value); }
        }



        /// <summary>
        /// Title shown while CanOpen is false. Its callback always reruns the title picker, but
        /// while CanOpen is true that simply rewrites OpenTitle, so nothing visible changes.
        /// </summary>
        public static readonly BindableProperty DownloadTitleProperty =
            BindableProperty.Create(
                propertyName: "DownloadTitle",
                returnType: typeof(String),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.UpdateOpenOrDownloadTitle();
                });

        public string DownloadTitle
        {
            get { return (string)GetValue(DownloadTitleProperty); }
            set { SetValue(DownloadTitleProperty, value); }
        }



        /// <summary>
        /// Image shown while CanOpen is false; when set while CanOpen is true, the refresh leaves
        /// the open icon in place.
        /// </summary>
        public static readonly BindableProperty DownloadAppIconSourceProperty =
            BindableProperty.Create(
                propertyName: "DownloadAppIconSource",
                returnType: typeof(ImageSource),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.UpdateOpenOrDownloadImage();
                });

        public ImageSource DownloadAppIconSource
        {
            get { return (ImageSource)GetValue(DownloadAppIconSourceProperty); }
            set { SetValue(DownloadAppIconSourceProperty, value); }
        }



        /// <summary>
        /// Title shown while CanOpen is true; triggers the same title refresh as DownloadTitle.
        /// </summary>
        public static readonly BindableProperty OpenTitleProperty =
            BindableProperty.Create(
                propertyName: "OpenTitle",
                returnType: typeof(String),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.UpdateOpenOrDownloadTitle();
                });

        public string OpenTitle
        {
            get { return (string)GetValue(OpenTitleProperty); }
            set { SetValue(OpenTitleProperty, value); }
        }



        /// <summary>
        /// Image shown while CanOpen is true; triggers the same image refresh as
        /// DownloadAppIconSource.
        /// </summary>
        public static readonly BindableProperty OpenAppIconSourceProperty =
            BindableProperty.Create(
                propertyName: "OpenAppIconSource",
                returnType: typeof(ImageSource),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.UpdateOpenOrDownloadImage();
                });

        public ImageSource OpenAppIconSource
        {
            get { return (ImageSource)GetValue(OpenAppIconSourceProperty); }
            set { SetValue(OpenAppIconSourceProperty, value); }
        }



        /// <summary>
        /// Subtitle text, copied to the subtitle label as is and shared by both variants, so it
        /// does not look at CanOpen.
        /// </summary>
        public static readonly BindableProperty SubtitleTextProperty =
            BindableProperty.Create(
                propertyName: "SubtitleText",
                returnType: typeof(String),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.OpenOrDownloadSubtitleLabel.Text = (string)newValue;
                });

        public string SubtitleText
        {
            get { return (string)GetValue(SubtitleTextProperty); }
            set { SetValue(SubtitleTextProperty, value); }
        }



        /// <summary>
        /// Style applied to the title label; it does not touch the text chosen by the title picker.
        /// </summary>
        public static readonly BindableProperty TitleLabelStyleProperty =
            BindableProperty.Create(
                propertyName: "TitleLabelStyle",
                returnType: typeof(Style),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.OpenOrDownloadTitleLabel.Style = (Style)newValue;
                });

        public Style TitleLabelStyle
        {
            get { return (Style)GetValue(TitleLabelStyleProperty); }
            set { SetValue(TitleLabelStyleProperty, value); }
        }



        /// <summary>
        /// Style applied to the subtitle label, independent of SubtitleText.
        /// </summary>
        public static readonly BindableProperty SubtitleLabelStyleProperty =
            BindableProperty.Create(
                propertyName: "SubtitleLabelStyle",
                returnType: typeof(Style),
                declaringType: typeof(StoreLinkView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.OpenOrDownloadSubtitleLabel.Style = (Style)newValue;
                });

        public Style SubtitleLabelStyle
        {
            get { return (Style)GetValue(SubtitleLabelStyleProperty); }
            set { SetValue(SubtitleLabelStyleProperty, value); }
        }



        /// <summary>
        /// The default is the value of a parameterless Color. Because propertyChanged only fires on
        /// a change, Separator keeps whatever color it already has until a different color is
        /// assigned.
        /// </summary>
        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create(
                propertyName: "SeparatorColor",
                returnType: typeof(Color),
                declaringType: typeof(StoreLinkView),
                defaultValue: new Color(),
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (StoreLinkView)bindable;
                    view.Separator.Color = (Color)newValue;
                });

        public Color SeparatorColor
        {
            get { return (Color)GetValue(SeparatorColorProperty); }
            set { SetValue(SeparatorColorProperty, value); }
        }



        /// <summary>
        /// Picks the action image from the current CanOpen. A null chosen source clears the image
        /// rather than keeping the previous one. It reads all three inputs afresh, so it does not
        /// matter which property triggered the call.
        /// </summary>
        void UpdateOpenOrDownloadImage()
        {
            OpenOrDownloadImage.Source = CanOpen ? OpenAppIconSource : DownloadAppIconSource;
        }

        /// <summary>
        /// Picks the title text from the current CanOpen. As with the image, a null chosen title
        /// clears the label instead of falling back to the other variant.
        /// </summary>
        void UpdateOpenOrDownloadTitle()
        {
            OpenOrDownloadTitleLabel.Text = CanOpen ? OpenTitle : DownloadTitle;
        }
    }
}
