/*
 * Draws a highlight overlay around a target view: a faint circle enclosing the target, a large
 * coloured semicircle that sweeps in from a screen corner, and title, text and action labels
 * beside the circle. Invalidate measures the target in screen units, converts to canvas pixels
 * with Density, sizes the circle, places TextContent in the AbsoluteLayout and sizes the outer arc
 * to reach the text. Show and Hide run animations that move three progress values (_tOuterArc,
 * _tInnerArc, _tContent) between 0 and 1. Each tick calls Redraw, which repaints the SkiaSharp
 * canvas and fades and slides the text. Changes to the target's position or size, and text size
 * changes, re-run Invalidate; releasing a touch hides the overlay.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.CrossDevice;

namespace NormeZo.UIComponents.Views.WafeViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WafeView : ContentView
	{
        /// <summary>
        /// Lengths in milliseconds handed to Animation.Commit as the default in and out durations.
        /// </summary>
        private const uint DEFAULT_ANIMATION_IN_DURATION = 1000;
        private const uint DEFAULT_ANIMATION_OUT_DURATION = 200;
        /// <summary>
        /// Alpha multipliers: the outer arc is a nearly opaque version of Color, and the inner
        /// circle is a faint white.
        /// </summary>
        private const double OUTER_ARC_COLOR_ALPHA = 0.98;
        private const double INNER_ARC_COLOR_ALPHA = 0.2;
        /// <summary>
        /// A half turn, so the outer arc is a semicircle closed off against the top or bottom
        /// canvas edge.
        /// </summary>
        private const float OUTER_ARC_ANGLE = 180.0f;

        // Flags
        private bool _isShown;

        // Animation
        private float _tOuterArc;
        /// <summary>
        /// Progress values from 0 to 1: outer arc scale and slide, inner circle radius, and text
        /// opacity and slide.
        /// </summary>
        private float _tInnerArc;
        private float _tContent;

        // Arc
        private float _innerCircleBaseRadius;
        /// <summary>
        /// Geometry in canvas pixels, filled in by Invalidate; the outer arc's width and height are
        /// always assigned the same radius.
        /// </summary>
        private SKPoint _innerCircleCenter;
        private SKSize _outerArcBaseSize;

        // Colors
        private SKColor _outerArcColor;
        /// <summary>
        /// Fixed at construction; only the outer arc colour follows the Color property.
        /// </summary>
        private SKColor _innerArcColor = Color.White.MultiplyAlpha(INNER_ARC_COLOR_ALPHA).ToSKColor();

        // Paint
        private readonly SKPaint _paint = new SKPaint
        {
            IsAntialias = true,
            Style = SKPaintStyle.Fill,
            StrokeCap = SKStrokeCap.Round
        };

        /// <summary>
        /// OnAppearing receives the eased 0→1 progress of the whole in-animation, and
        /// OnDisappearing receives the eased 1→0 progress of the out-animation.
        /// </summary>
        public Action<double> OnAppearing { get; set; }
        public Action OnAppeared { get; set; }
        public Action<double> OnDisappearing { get; set; }
        public Action OnDisappeared { get; set; }

        /// <summary>
        /// Scale from device-independent layout units to canvas pixels; layout values are
        /// multiplied by it, and canvas values are divided by it when placing views.
        /// </summary>
        private static float Density => CrossDeviceService.DisplayInfo.Density;

        #region Bindable Properties

        /// <summary>
        /// When the target changes, subscribes to its property changes and recomputes the geometry.
        /// </summary>
        public static readonly BindableProperty TargetViewProperty =
            BindableProperty.Create(nameof(TargetView),
                typeof(View),
                typeof(WafeView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (WafeView)bindable;
                    view.AddEventListener();
                    view.Invalidate();
                });

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title),
                typeof(string),
                typeof(WafeView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (WafeView)bindable;
                    view.TitleLabel.Text = (string)newValue;
                });

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),
                typeof(string),
                typeof(WafeView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (WafeView)bindable;
                    view.TextLabel.Text = (string)newValue;
                });

        /// <summary>
        /// Margin in layout units between the text and the screen edge or the inner circle; default
        /// 16.
        /// </summary>
        public static readonly BindableProperty ContentMarginProperty =
            BindableProperty.Create(nameof(ContentMargin),
                typeof(double),
                typeof(WafeView),
                defaultValue: 16.0,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var wafeView = (WafeView)bindable;
                    wafeView.Redraw();
                });

        public static readonly BindableProperty ActionTextProperty =
            BindableProperty.Create(nameof(ActionText),
                typeof(string),
                typeof(WafeView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (WafeView)bindable;
                    // Shown upper-cased regardless of the casing that was assigned.
                    view.ActionLabel.Text = ((string)newValue).ToUpper();
                });

        /// <summary>
        /// _outerArcColor is set only from this callback, so the arc keeps the field's default
        /// colour until Color is assigned.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color),
                typeof(Color),
                typeof(WafeView),
                defaultValue: default(Color),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var wafeView = (WafeView)bindable;
                    wafeView.UpdateOuterArcColor();
                });

        /// <summary>
        /// Registered under the name "WafePosition" rather than nameof(Position); it picks the
        /// corner and side the overlay works from, default TopLeft.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create("WafePosition",
                typeof(WafePosition),
                typeof(WafeView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var wafeView = (WafeView)bindable;
                    wafeView.UpdateLabelsTextAlignment();
                },
                defaultValue: WafePosition.TopLeft);

        /// <summary>
        /// Read each time Show runs, so a change takes effect on the next animation.
        /// </summary>
        public static readonly BindableProperty AnimationInDurationProperty =
            BindableProperty.Create(nameof(AnimationInDuration),
                typeof(uint),
                typeof(WafeView),
                defaultValue: DEFAULT_ANIMATION_IN_DURATION);

        public static readonly BindableProperty AnimationOutDurationProperty =
            BindableProperty.Create(nameof(AnimationOutDuration),
                typeof(uint),
                typeof(WafeView),
                defaultValue: DEFAULT_ANIMATION_OUT_DURATION);

        /// <summary>
        /// Extra layout units added to the inner circle's radius beyond the target's half-diagonal.
        /// </summary>
        public static readonly BindableProperty InnerCirclePaddingFromTargetViewProperty =
            BindableProperty.Create(nameof(InnerCirclePaddingFromTargetView),
                typeof(double),
                typeof(WafeView),
                defaultValue: 0.0);

        /// <summary>
        /// Offsets in layout units added to the target's centre before scaling by Density.
        /// </summary>
        public static readonly BindableProperty ShiftXFromTargetViewCenterProperty =
            BindableProperty.Create(nameof(ShiftXFromTargetViewCenter),
                typeof(double),
                typeof(WafeView),
                defaultValue: 0.0);

        public static readonly BindableProperty ShiftYFromTargetViewCenterProperty =
            BindableProperty.Create(nameof(ShiftYFromTargetViewCenter),
                typeof(double),
                typeof(WafeView),
                defaultValue: 0.0);

        public WafePosition Position
        {
            set { SetValue(PositionProperty, value); }
            get { return (WafePosition)GetValue(PositionProperty); }
        }

        public double ContentMargin
        {
            set { SetValue(ContentMarginProperty, value); }
            get { return (double)GetValue(ContentMarginProperty); }
        }

        public Color Color
        {
            set { SetValue(ColorProperty, value); }
            get { return (Color)GetValue(ColorProperty); }
        }

        public string ActionText
        {
            set { SetValue(ActionTextProperty, value); }
            get { return (string)GetValue(ActionTextProperty); }
        }

        public string Title
        {
            set { SetValue(TitleProperty, value); }
            get { return (string)GetValue(TitleProperty); }
        }

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public View TargetView
        {
            set { SetValue(TargetViewProperty, value); }
            get { return (View)GetValue(TargetViewProperty); }
        }

        public uint AnimationInDuration
        {
            set { SetValue(AnimationInDurationProperty, value); }
            get { return (uint)GetValue(AnimationInDurationProperty); }
        }

        public uint AnimationOutDuration
        {
            set { SetValue(AnimationOutDurationProperty, value); }
            get { return (uint)GetValue(AnimationOutDurationProperty); }
        }

        public double InnerCirclePaddingFromTargetView
        {
            set { SetValue(InnerCirclePaddingFromTargetViewProperty, value); }
            get { return (double)GetValue(InnerCirclePaddingFromTargetViewProperty); }
        }

        public double ShiftXFromTargetViewCenter
        {
            set { SetValue(ShiftXFromTargetViewCenterProperty, value); }
            get { return (double)GetValue(ShiftXFromTargetViewCenterProperty); }
        }

        public double ShiftYFromTargetViewCenter
        {
            set { SetValue(ShiftYFromTargetViewCenterProperty, value); }
            get { return (double)GetValue(ShiftYFromTargetViewCenterProperty); }
        }
        #endregion

        public WafeView()
        {
            InitializeComponent();

            // Starts hidden; AnimateIn makes it visible and the out-animation's finish hides it
            // again.
            IsVisible = false;
        }

        /// <summary>
        /// Only unsubscribes from TargetView's property changes, so TargetView must be set when
        /// this runs.
        /// </summary>
        public void Dispose() =>
            RemoveEventListener();


        /// <summary>
        /// _isShown flips only when an animation finishes, so while the in-animation runs Show
        /// still passes this guard and Hide does not.
        /// </summary>
        public void Show()
        {
            if (!_isShown)
                AnimateIn();
        }

        public void Hide()
        {
            if (_isShown)
                AnimateOut();
        }

        /// <summary>
        /// Example: a 100×60 target at Density 2 gives half-sides 100 and 60 px and a half-diagonal
        /// √13600 ≈ 116.6 px; padding 8 adds 16 px, for a radius of about 132.6 px, so the circle
        /// encloses the target's corners.
        /// </summary>
        public void Invalidate()
        {
            // Skips the work until both this view and the target have a positive size and the
            // target has a non-negative position.
            if (!IsLoaded())
                return;

            var targetViewScreenCoordinates = GetScreenCoordinates(TargetView);

            _innerCircleCenter = GetTargetViewCenter(TargetView, targetViewScreenCoordinates);

            var x = TargetView.Width * Density / 2;
            var y = TargetView.Height * Density / 2;

            var cornerLength = Math.Sqrt(x * x + y * y);

            var innerCirclePadding = InnerCirclePaddingFromTargetView * Density;

            _innerCircleBaseRadius = (float)(cornerLength + innerCirclePadding);

            // The bounds come back in layout units, which is why centre and radius are divided by
            // Density inside.
            var textContentLayoutBounds = GetTextContentLayoutBounds(TextContent, ContentMargin, Width,
                _innerCircleCenter, _innerCircleBaseRadius);

            AbsoluteLayout.SetLayoutBounds(TextContent, textContentLayoutBounds);

            // Reads TextContent's current X, Y and size, so the arc radius follows the laid-out
            // text; the text's size-change handler re-runs Invalidate once the layout settles.
            _outerArcBaseSize.Height = _outerArcBaseSize.Width = GetOuterCircleRadius(TextContent, _innerCircleCenter);
        }

        /// <summary>
        /// Resets all progress to 0, then runs staggered children over AnimationInDuration. With
        /// the default 1000 ms the arc grows during 0–300 ms, the circle during 100–700 ms and the
        /// text during 100–900 ms.
        /// </summary>
        private void AnimateIn()
        {
            IsVisible = true;

            _tOuterArc = _tInnerArc = _tContent = 0f;

            var animation = new Animation();

            animation.Add(0d, 1d, new Animation(v =>
            {
                OnAppearing?.Invoke(v);
            }, 0d, 1d, Easing.SinOut));

            animation.Add(0d, 0.3d, new Animation(v =>
            {
                _tOuterArc = (float)v;
                Redraw();

            }, 0d, 1d, Easing.SinOut));

            animation.Add(0.1d, 0.7d, new Animation(v =>
            {
                _tInnerArc = (float)v;
                Redraw();

            }, 0d, 1d, Easing.SinOut));

            animation.Add(0.1d, 0.9d, new Animation(v =>
            {
                _tContent = (float)v;

                // Skips the canvas repaint: the text only changes opacity and translation, and the
                // other children repaint the canvas while they run.
                Redraw(false);

            }, 0d, 1d, Easing.SinOut));

            // rate 16 asks for a tick about every 16 ms; _isShown becomes true only here, at the
            // end.
            animation.Commit(this, nameof(AnimateIn), rate: 16, length: AnimationInDuration, finished: (v, c) =>
            {
                _isShown = true;
                OnAppeared?.Invoke();
            });
        }

        private void AnimateOut()
        {
            // One child drives all three values together from 1 to 0, so the arc, the circle and
            // the text shrink and fade at the same time.
            _tOuterArc = _tInnerArc = _tContent = 1f;

            var animation = new Animation();

            animation.Add(0d, 1d, new Animation(v =>
            {
                _tOuterArc = _tInnerArc = _tContent = (float)v;
                Redraw();

                OnDisappearing?.Invoke(v);
            }, 1d, 0d, Easing.SinOut));

            animation.Commit(this, nameof(AnimateOut), rate: 16, length: AnimationOutDuration, finished: (v, c) =>
            {
                _isShown = false;
                // Hidden only after the out-animation completes, so the shrinking shapes stay
                // visible until then.
                IsVisible = false;
                OnDisappeared?.Invoke();
            });
        }

        private void UpdateOuterArcColor() =>
            _outerArcColor = Color.MultiplyAlpha(OUTER_ARC_COLOR_ALPHA).ToSKColor();

        private void UpdateLabelsTextAlignment()
        {
            // Left positions align text to the start edge and right positions to the end edge.
            var textAlignment = Position.IsLeft() ? TextAlignment.Start : TextAlignment.End;

            TitleLabel.HorizontalTextAlignment = TextLabel.HorizontalTextAlignment
                = ActionLabel.HorizontalTextAlignment = textAlignment;
        }

        private bool IsLoaded() =>
            TargetView != null && Width > 0 && Height > 0
                && TargetView.X >= 0 && TargetView.Y >= 0
                    && TargetView.Width > 0 && TargetView.Height > 0;

        private void Redraw(bool invalidate = true)
        {
            if (!IsLoaded())
                return;

            // InvalidateSurface queues OnCanvasViewPaintSurface, which reads the current progress
            // values.
            if (invalidate)
                CanvasView.InvalidateSurface();

            TextContent.Opacity = _tContent;

            // At _tContent 0 the text sits one full width off its final spot, to the left for left
            // positions and to the right otherwise, and slides to 0 offset at 1.
            var k = Position.IsLeft() ? -1 : 1;

            TextContent.TranslationX = k * (1 - _tContent) * TextContent.Width;
        }

        private void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            if (!IsLoaded())
                return;

            var canvas = args.Surface.Canvas;
            var info = args.Info;

            // Cleared to transparent each frame; the arc is drawn before the circle so the circle
            // stays on top.
            canvas.Clear(SKColors.Transparent);

            DrawOuterArc(canvas, info);
            DrawInnerCircle(canvas);
        }

        private void DrawOuterArc(SKCanvas canvas, SKImageInfo imageInfo)
        {
            // Both the arc's radius and its centre depend on _tOuterArc, so it grows while it
            // slides into place.
            var outerArcSizeAtTime = GetOuterArcBaseSizeAtTime(_outerArcBaseSize, _tOuterArc);

            var outerArcCenterAtTime = GetOuterArcCenterAtTime(_innerCircleCenter, imageInfo, _tOuterArc);

            // The bounding square of the full circle: twice the radius on each side, centred on
            // the animated centre.
            var bounds = new SKRect
            {
                Size = new SKSize(outerArcSizeAtTime.Width * 2.0f, outerArcSizeAtTime.Height * 2.0f),
                Location = new SKPoint(outerArcCenterAtTime.X - outerArcSizeAtTime.Width,
                    outerArcCenterAtTime.Y - outerArcSizeAtTime.Height)
            };

            var path = new SKPath();
            path.MoveTo(outerArcCenterAtTime.X - outerArcSizeAtTime.Width, outerArcCenterAtTime.Y);

            // Skia angles run clockwise from +x because y points down. For top positions, starting
            // at 180° and sweeping −180° traces the lower half of the circle, and the lines to y 0
            // close the shape against the top edge. Bottom positions mirror this with the upper
            // half and the bottom edge.
            var arcAngle = Position.IsTop() ? OUTER_ARC_ANGLE : -OUTER_ARC_ANGLE;
            path.AddArc(bounds, arcAngle, -arcAngle);

            var rectCoordinate = Position.IsTop() ? 0 : imageInfo.Height;
            path.LineTo(outerArcCenterAtTime.X + outerArcSizeAtTime.Width, rectCoordinate);
            path.LineTo(outerArcCenterAtTime.X - outerArcSizeAtTime.Width, rectCoordinate);
            path.Close();

            _paint.Color = _outerArcColor;
            canvas.DrawPath(path, _paint);
        }

        private void DrawInnerCircle(SKCanvas canvas)
        {
            _paint.Color = _innerArcColor;
            // The radius scales linearly with _tInnerArc, so at 0 the circle has no size.
            canvas.DrawCircle(_innerCircleCenter, _innerCircleBaseRadius * _tInnerArc, _paint);
        }

        /// <summary>
        /// For right or bottom positions the centre starts a full canvas width or height away and
        /// reaches the inner centre at t 1. Example: width 1080 px at t 0.5 puts X at centre + 540.
        /// Left and top positions add no offset, so the arc only grows.
        /// </summary>
        private SKPoint GetOuterArcCenterAtTime(SKPoint innerCircleCenter, SKImageInfo info, float tOuterArc)
        {
            var d = new SKPoint();

            var k = Position.IsLeft() ? 0 : info.Width;
            d.X = innerCircleCenter.X + k * (1f - tOuterArc);

            k = Position.IsTop() ? 0 : info.Height;
            d.Y = innerCircleCenter.Y + k * (1f - tOuterArc);

            return d;
        }

        private SKSize GetOuterArcBaseSizeAtTime(SKSize outerArcBaseSize, float tOuterArc) =>
            new SKSize(outerArcBaseSize.Width * tOuterArc, outerArcBaseSize.Height * tOuterArc);

        private SKPoint GetTargetViewCenter(View targetView, SKPoint viewScreenCoordinates)
        {
            var d = new SKPoint();
            // Screen position, half size and shift are summed in layout units first, and the total
            // is then scaled to pixels.
            d.X = (viewScreenCoordinates.X + (float)targetView.Width / 2f + (float)ShiftXFromTargetViewCenter) * Density;
            d.Y = (viewScreenCoordinates.Y + (float)targetView.Height / 2f + (float)ShiftYFromTargetViewCenter)* Density;

            return d;
        }

        /// <summary>
        /// Returns the target's right edge for left positions and its bottom edge for top
        /// positions, otherwise the left or top edge, in pixels.
        /// </summary>
        private SKPoint GetViewOutCorner(View view, SKPoint viewScreenCoordinates)
        {
            var d = new SKPoint();

            float k = Position.IsLeft() ? (float)view.Width : 0f;
            d.X = (viewScreenCoordinates.X + k) * Density;

            k = Position.IsTop() ? (float)view.Height : 0f;
            d.Y = (viewScreenCoordinates.Y + k) * Density;

            return d;
        }

        private float GetOuterCircleRadius(StackLayout textContent, SKPoint innerCircleCenter)
        {
            var p = new SKPoint();

            // Takes the text corner away from the screen corner the arc comes from (the right edge
            // for left positions, the bottom edge for top positions), so the radius to it spans
            // the whole text block.
            p.X = (float)(Position.IsLeft() ? textContent.X + textContent.Width : textContent.X) * Density;
            p.Y = (float)(Position.IsTop() ? textContent.Y + textContent.Height : textContent.Y) * Density;

            return SKPoint.Distance(p, innerCircleCenter);
        }

        private Rectangle GetTextContentLayoutBounds(StackLayout textContent, double textContentMargin,
            double contentViewWidth, SKPoint innerCircleCenter, float innerCircleBaseRadius)
        {
            var d = new Rectangle();

            // Left positions pin the text to the margin. Otherwise the text is centred on the
            // circle unless that would cross the right margin. Example: width 360, margin 16, text
            // 200, centre 300 gives 400 > 344, so X = 144.
            if (Position.IsLeft())
            {
                d.X = textContentMargin;
            }
            else
            {
                var x = 0.0;
                if (innerCircleCenter.X / Density + textContent.Width / 2 > contentViewWidth - textContentMargin)
                    x = contentViewWidth - textContentMargin - textContent.Width;
                else
                    x = (innerCircleCenter.X / Density) - textContent.Width / 2;

                d.X = x;
            }

            // Top positions put the text one margin below the circle's bottom; bottom positions
            // put it one margin plus its own height above the circle's top.
            if (Position.IsTop())
            {
                d.Y = innerCircleCenter.Y / Density + innerCircleBaseRadius / Density + textContentMargin;
            }
            else
            {
                d.Y = innerCircleCenter.Y / Density - innerCircleBaseRadius / Density
                    - textContentMargin - textContent.Height;
            }

            // AutoSize lets the AbsoluteLayout size the text from its content instead of a fixed
            // box.
            d.Width = d.Height = AbsoluteLayout.AutoSize;

            return d;
        }

        private void AddEventListener() =>
            TargetView.PropertyChanged += WafeView_PropertyChanged;

        private void RemoveEventListener() =>
            TargetView.PropertyChanged -= WafeView_PropertyChanged;

        private void WafeView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only geometry changes trigger a recompute; other property notifications from the
            // target are ignored.
            if (e.PropertyName == nameof(View.X) || e.PropertyName == nameof(View.Y) ||
                e.PropertyName == nameof(View.Width) || e.PropertyName == nameof(View.Height))
            {
                Invalidate();
            }
        }

        void TextLayout_OnSizeChanged(object sender, EventArgs e) =>
            Invalidate();

        void Handle_Touch(object sender, SKTouchEventArgs e)
        {
            // Only the release of a touch hides the overlay; press and move events are ignored.
            if (e.ActionType == SKTouchAction.Released)
                Hide();
        }

		/// <summary>
		/// Adds the layout X and Y of each VisualElement ancestor up the Parent chain, in layout
		/// units. Translation and scroll offsets are not part of the sum, and the walk stops at the
		/// first parent that is not a VisualElement.
		/// </summary>
		private SKPoint GetScreenCoordinates(VisualElement view)
		{
			var x = new SKPoint((float)view.X, (float)view.Y);

			var current = view.Parent;

			while (current is VisualElement ve)
			{
				x.X += (float)ve.X;
				x.Y += (float)ve.Y;

				current = ve.Parent;
			}

			return x;
		}
	}
}
