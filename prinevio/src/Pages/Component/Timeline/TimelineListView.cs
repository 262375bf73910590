/*
 * Extends the native list view with a footer that switches between a "more results" button, a
 * loading spinner and an end-of-list image with text. The constructor builds the three footer
 * views once, and ChangeFooterView swaps them into a shared footer layout with a 250 ms fade.
 * HasMoreResults picks the button or the end-of-list view; tapping the button shows the spinner
 * and runs LoadMoreResultsCommand with a callback. The spinner stays until the data source raises
 * OnAllDataHasChanged or the callback reports failure, and both paths reapply HasMoreResults. The
 * bindable properties push text, sizes and the image into the views already built.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Component.Timeline.Data;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using NormeZo.UIComponents.Extensions;
using NormeZo.Utils;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Timeline
{
    public class TimelineListView : NormeZo.Commons.Components.ZaltevanNativeListView.ZaltevanNativeListView
    {
        /// <summary>
        /// Runs on propertyChanging, so UpdateFooterView gets the incoming value before it is
        /// stored. Null leaves the current footer as it is, true shows the button and false shows
        /// the end-of-list view.
        /// </summary>
        public static readonly BindableProperty HasMoreResultsProperty =
            BindableProperty.Create(nameof(HasMoreResults), typeof(bool?), typeof(TimelineListView), null,
                propertyChanging: (bindable, oldValue, newValue) => ((TimelineListView) bindable).UpdateFooterView((bool?) newValue));

        public bool? HasMoreResults
        {
            get => (bool?) GetValue(HasMoreResultsProperty);
            set => SetValue(HasMoreResultsProperty, value);
        }

        /// <summary>
        /// Writes straight into the button, which the constructor builds before any outside code
        /// can set this property.
        /// </summary>
        public static readonly BindableProperty MoreResultsTextProperty =
            BindableProperty.Create(nameof(MoreResultsText), typeof(string), typeof(TimelineListView), null,
                propertyChanging: (bindable, oldValue, newValue) => ((TimelineListView) bindable)._moreResultsFooterSpecificView.Text = (string) newValue);

        public string MoreResultsText
        {
            get => (string) GetValue(MoreResultsTextProperty);
            set => SetValue(MoreResultsTextProperty, value);
        }

        /// <summary>
        /// The end-of-list label starts with empty text and shows a value only once this property
        /// changes; the null check covers the label not yet existing.
        /// </summary>
        public static readonly BindableProperty NoMoreResultsTextProperty =
            BindableProperty.Create(nameof(NoMoreResultsText), typeof(string), typeof(TimelineListView), null,
                propertyChanging: (bindable, oldValue, newValue) => 
                {
                    var timelineListview = (TimelineListView) bindable;
                    if(timelineListview._noMoreResultsLabel != null)
                    {
                        timelineListview._noMoreResultsLabel.Text = (string) newValue;                        
                    }
                });
        
        public string NoMoreResultsText
        {
            get => (string) GetValue(NoMoreResultsTextProperty);
            set => SetValue(NoMoreResultsTextProperty, value);
        }

        /// <summary>
        /// The default -1 is the Xamarin.Forms value for "no width request". The button reads it
        /// once at build time, and later changes are pushed in here.
        /// </summary>
        public static readonly BindableProperty MoreResultsWidthRequestProperty =
            BindableProperty.Create(nameof(MoreResultsWidthRequest), typeof(double), typeof(TimelineListView), -1d, 
                propertyChanging: (bindable, oldValue, newValue) => ((TimelineListView)bindable)._moreResultsFooterSpecificView.WidthRequest = (double)newValue);

        public double MoreResultsWidthRequest
        {
            get => (double)GetValue(MoreResultsWidthRequestProperty);
            set => SetValue(MoreResultsWidthRequestProperty, value);
        }

        /// <summary>
        /// The image starts at 86 by 16 with its own source. These width, height and source
        /// properties replace those values only when they change, because a default value never
        /// fires propertyChanging.
        /// </summary>
        public static readonly BindableProperty NoMoreResultsImageWidthRequestProperty =
            BindableProperty.Create(nameof(NoMoreResultsImageWidthRequest), typeof(double), typeof(TimelineListView), -1d,
                propertyChanging: (bindable, oldValue, newValue) => 
                {
                    var timelineListview = (TimelineListView) bindable;
                    if(timelineListview._noMoreResultsImage != null)
                    {
                        timelineListview._noMoreResultsImage.WidthRequest = (double) newValue;
                    }
                });

        public double NoMoreResultsImageWidthRequest
        {
            get => (double) GetValue(NoMoreResultsImageWidthRequestProperty);
            set => SetValue(NoMoreResultsImageWidthRequestProperty, value);
        }

        public static readonly BindableProperty NoMoreResultsImageHeightRequestProperty =
            BindableProperty.Create(nameof(NoMoreResultsImageHeightRequest), typeof(double), typeof(TimelineListView), -1d,
                propertyChanging: (bindable, oldValue, newValue) => 
                {
                    var timelineListview = (TimelineListView) bindable;
                    if(timelineListview._noMoreResultsImage != null)
                    {
                        timelineListview._noMoreResultsImage.HeightRequest = (double) newValue;
                    }
                });

        public double NoMoreResultsImageHeightRequest
        {
            get => (double) GetValue(NoMoreResultsImageHeightRequestProperty);
            set => SetValue(NoMoreResultsImageHeightRequestProperty, value);
        }

        public static readonly BindableProperty NoMoreResultsImageSourceProperty =
            BindableProperty.Create(nameof(NoMoreResultsImageSource), typeof(ImageSource), typeof(TimelineListView), null,
                propertyChanging:(bindable, oldValue, newValue) => 
                {
                    var timelineListview = (TimelineListView) bindable;
                    if(timelineListview._noMoreResultsImage != null)
                    {
                        timelineListview._noMoreResultsImage.Source = (ImageSource) newValue;
                    }
                });

        public ImageSource NoMoreResultsImageSource
        {
            get => (ImageSource) GetValue(NoMoreResultsImageSourceProperty);
            set => SetValue(NoMoreResultsImageSourceProperty, value);
        }

        /// <summary>
        /// Receives the Action&lt;bool&gt; callback from the button. The callback acts only on
        /// false; after true, the spinner stays until the data source raises OnAllDataHasChanged.
        /// </summary>
        public static readonly BindableProperty LoadMoreResultsCommandProperty =
            BindableProperty.Create(nameof(LoadMoreResultsCommand), typeof(NormeZo.Utils.Commands.ExclusiveCommand<Action<bool>>), typeof(TimelineListView), null);

        public NormeZo.Utils.Commands.ExclusiveCommand<Action<bool>> LoadMoreResultsCommand
        {
            get => (NormeZo.Utils.Commands.ExclusiveCommand<Action<bool>>) GetValue(LoadMoreResultsCommandProperty);
            set => SetValue(LoadMoreResultsCommandProperty, value);
        }

        NormeZo.Commons.Components.ZaltevanNativeButton _moreResultsFooterSpecificView;
        View _noMoreResultsFooterSpecificView, _moreResultsSpinnerFooterSpecificView;

        public TimelineListView()
        {
            // Order matters: the spinner container copies the button's HeightRequest, so the
            // button must be built first.
            _moreResultsFooterSpecificView = BuildHasMoreResultsFooterSpecificView();
            _noMoreResultsFooterSpecificView = BuildHasNoMoreResultsFooterSpecificView();
            _moreResultsSpinnerFooterSpecificView = BuildMoreResultsSpinnerFooterSpecificView();

            BackgroundColor = Constants.UIConstants.TIMELINE_BACKGROUND_COLOR;
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            UseDefaultSeparator = false;
            MultipleTouchEnabled = false;
            Padding = new Thickness(0, 0, 0, 13);
            

            CellViews = new TimelineCellViews();

            // HasMoreResults still holds its null default here, so this call changes nothing; the
            // footer first appears when the property is set.
            UpdateFooterView(HasMoreResults);

            // On resize the footer view is reapplied. Once the footer exists, it is also hidden,
            // shown and laid out again at the new Width.
            SizeChanged += (sender, e) =>
            {
                UpdateFooterView(HasMoreResults);
                if(_footer != null)
                {
                    ForceRefreshFooter();
                }
            };
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Removing the handler before adding it keeps at most one subscription on the current
            // data source when Data is reported changed more than once.
            if(propertyName == nameof(Data) && Data != null)
            {
                Data.OnAllDataHasChanged -= HandleOnAllDataHasChanged;
                Data.OnAllDataHasChanged += HandleOnAllDataHasChanged;
            }
        }

        /// <summary>
        /// A data reload ends any load-more run and brings back the button or the end-of-list view.
        /// </summary>
        void HandleOnAllDataHasChanged()
        {
            _isLoadMoreResultsRunning = false;
            UpdateFooterView(HasMoreResults);
        }

        void UpdateFooterView(bool? hasMoreResults)
        {
            // DoNotAwait starts the switch without waiting, so callers return before the fade has
            // finished.
            if(hasMoreResults != null)
            {
                ChangeFooterView(hasMoreResults.Value ? (View) _moreResultsFooterSpecificView : (View) _noMoreResultsFooterSpecificView).DoNotAwait();
            }
        }

        /// <summary>
        /// Measures with unbounded constraints, then lays the footer out across the list's full
        /// Width at its requested height.
        /// </summary>
        void ForceRefreshFooter()
        {
            _footer.IsVisible = false;
            _footer.IsVisible = true;
            var size = _footer.Measure(double.MaxValue, double.MaxValue);
            _footer.Layout(new Rectangle(0, 0, Width, size.Request.Height));
        }
        
        /// <summary>
        /// _isUpdateFooterPending blocks overlapping switches while a fade runs;
        /// _isLoadMoreResultsRunning keeps the spinner on screen until loading ends.
        /// </summary>
        bool _isUpdateFooterPending;
        bool _isLoadMoreResultsRunning;
        Action<bool> _loadMoreResultsCallback;
        StackLayout _footer;
        Image _noMoreResultsImage;
        Label _noMoreResultsLabel;

        /// <summary>
        /// Created once and cached, so every tap passes the same delegate to CanExecute and
        /// Execute. A false result clears the running flag and restores the footer; a true result
        /// does nothing here.
        /// </summary>
        Action<bool> LoadMoreResultsCallback => _loadMoreResultsCallback??(_loadMoreResultsCallback = isLoadMoreResultsOk =>
        {
            if(!isLoadMoreResultsOk)
            {
                _isLoadMoreResultsRunning = false;
                UpdateFooterView(HasMoreResults);
            }
        });

        async Task ChangeFooterView(View view)
        {
            // A call made during another switch is dropped. The catch-up call after the fade
            // covers any HasMoreResults change made in the meantime.
            if(_isUpdateFooterPending) return;

            // Nothing happens when the requested view is already the footer's first child, which
            // also stops the catch-up call from switching again.
            if(_footer == null || 
                _footer.Children.Count == 0 || 
                _footer.Children[0] != view)
            {                
                _isUpdateFooterPending = true;

                // The footer is created on the first switch, handed to the list as FooterView and
                // laid out once before any content is added.
                if(_footer == null)
                {
                    _footer = BuildFooter();
                    FooterView = _footer;

                    var size1 = FooterView.Measure(double.MaxValue, double.MaxValue);
                    FooterView.Layout(new Rectangle(0, 0, Width, size1.Request.Height)); 
                }

                // The new view starts transparent and replaces everything the footer held before
                // it fades in.
                view.Opacity = 0;
                _footer.Children.Clear();
                _footer.Children.Add(view);

                await _footer.Children[0].Animator().FadeTo(1, 250);

                // Measured again after the fade because the new child can change the footer's
                // height.
                var size2 = _footer.Measure(double.MaxValue, double.MaxValue);
                _footer.Layout(new Rectangle(0, 0, Width, size2.Request.Height));

                _isUpdateFooterPending = false;

                // Example: a tap calls ChangeFooterView with the spinner, then sets
                // _isLoadMoreResultsRunning while the fade is still running, so this check skips
                // and the spinner stays. After a data reload the flag is false, and the footer
                // follows HasMoreResults again.
                if(!_isLoadMoreResultsRunning)
                {
                    UpdateFooterView(HasMoreResults);
                }
            }
        }

        /// <summary>
        /// Reads MoreResultsText and MoreResultsWidthRequest only while the constructor runs, so
        /// they give null and -1 here.
        /// </summary>
        NormeZo.Commons.Components.ZaltevanNativeButton BuildHasMoreResultsFooterSpecificView()
        {
            var hasMoreResultsFooterSpecificView = new NormeZo.Commons.Components.ZaltevanNativeButton()
            {
                Style = Constants.StylesConstants.WHITE_BUTTON,
                Text = MoreResultsText,
                WidthRequest = MoreResultsWidthRequest,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                NormalIconSource = "timeline_more_items.png",
                PressedIconSource = "timeline_more_items.png",
                IconHeightRequest = 12,
                IconWidthRequest = 17,
                IconPadding = new Thickness(12, 0, 0, 0),
                IconAlignment = NormeZo.Commons.Components.ZaltevanNativeButtons.IconAlignment.Right,
                TextAlignment = TextAlignment.End,
                Padding = new Thickness(0, 0, 12, 0),
                Command = new NormeZo.Utils.Commands.ExclusiveCommand(() =>
                {
                    // The spinner switch starts first, and the running flag is set while its fade
                    // is still in progress. LoadMoreResultsCommand must be set before the button
                    // is tapped.
                    ChangeFooterView(_moreResultsSpinnerFooterSpecificView).DoNotAwait();
                    _isLoadMoreResultsRunning = true;
                    if(LoadMoreResultsCommand.CanExecute(LoadMoreResultsCallback))
                    {
                        LoadMoreResultsCommand.Execute(LoadMoreResultsCallback);
                    }
                }, nameof(TimelineListView))
            };

            return hasMoreResultsFooterSpecificView;
        }

        View BuildHasNoMoreResultsFooterSpecificView()
        {           
            // Also stores the image and the label in fields so the bindable properties can update
            // them later.
            _noMoreResultsImage = new Image
            {
                Source = "default_message_end_list.png",
                HeightRequest = 16,
                WidthRequest = 86
            };

            _noMoreResultsLabel = new Label
            {
                Text = string.Empty,
                FontFamily = Constants.UIConstants.FONT_FAMILY_REGULAR,
                FontSize = 14,
                TextColor = Constants.UIConstants.TIMELINE_NO_MORE_RESULT_TEXT_COLOR,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };

            var noMoreResultsFooterSpecificView = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 3
            };
        
            noMoreResultsFooterSpecificView.Children.Add(_noMoreResultsImage);
            noMoreResultsFooterSpecificView.Children.Add(_noMoreResultsLabel);

            return noMoreResultsFooterSpecificView;
        }

        View BuildMoreResultsSpinnerFooterSpecificView()
        {
            var moreResultsSpinnerFooterSpecificView = new NormeZo.Commons.Components.ZaltevanSpinner()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // Takes the button's HeightRequest as it is at build time; later changes to the button
            // are not copied.
            var moreResultsSpinnerContainer = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = _moreResultsFooterSpecificView.HeightRequest,
                Margin = new Thickness(0, 0, 0, 15)
            };

            moreResultsSpinnerContainer.Children.Add(moreResultsSpinnerFooterSpecificView);

            return moreResultsSpinnerContainer;
        }

        StackLayout BuildFooter()
        {
            // Its Parent is the application's main page, and on Android it is disabled.
            var footerContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Constants.UIConstants.TIMELINE_BACKGROUND_COLOR,
                HeightRequest = 58,
                Parent = Application.Current.MainPage,
                IsEnabled = Device.RuntimePlatform != Device.Android
            };

            // Keeps a 15-unit top padding around whatever view ChangeFooterView puts in, because
            // that method clears these children before adding its own view.
            var footer = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,    
                Padding = new Thickness(0, 15, 0, 0)
            };
            
            footer.Children.Add(footerContainer);

            return footer;
        }
    }
}
