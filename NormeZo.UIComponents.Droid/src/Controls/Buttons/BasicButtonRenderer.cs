/*
 * Renders the Forms BasicButton as a native Android Button whose text colors and backgrounds come
 * from state lists with disabled, pressed and normal entries. OnElementChanged creates the native
 * button once and runs every updater. OnElementPropertyChanged then reruns only the updater tied
 * to the changed property, and asks the Forms button to remeasure when font, text or padding
 * change. Native Click events are forwarded to BasicButton.Clicked, and touches are dropped while
 * the bound command cannot execute. Drawing of the view and its children is clipped to a
 * rounded-rectangle path, rebuilt from BorderRadius on every size change.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Extensions;
using NormeZo.Utils.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace NormeZo.UIComponents.Droid.Controls.Buttons
{
    public class BasicButtonRenderer : ViewRenderer<BasicButton, Android.Widget.Button>
    {
        public BasicButtonRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// State sets shared by the text-color list and the background drawable list. A negative
        /// attribute id matches when that state is off, so the first entry means not enabled, and
        /// the empty last entry matches any state. Android picks the first matching entry, so the
        /// catch-all must stay last, and the color and drawable arrays must follow the same order.
        /// </summary>
        private static readonly int[][] _resourceAttributeStates = new[]
            {
                new[] { -Android.Resource.Attribute.StateEnabled },
                new[] { Android.Resource.Attribute.StatePressed },
                new int[0],
            };

        private static readonly Android.Graphics.Color _defaultBackgroundColor = Android.Graphics.Color.White;
        private static readonly Android.Graphics.Color _defaultNormalTextColor = Android.Graphics.Color.Blue;
        /// <summary>
        /// Default pressed text color is opaque blue at half alpha: 255 * 0.5 = 127.5, truncated to
        /// 127.
        /// </summary>
        private static readonly Android.Graphics.Color _defaultHighlightedTextColor = PressedEffectColor(_defaultNormalTextColor);
        private static readonly Android.Graphics.Color _defaultDisabledTextColor = Android.Graphics.Color.LightGray;

        private BasicButton FormsButton => Element;

        #region ViewRenderer, DSButton and Xamarin.Forms.Button properties
        
        private Android.Widget.Button NativeButton => Control;

        /// <summary>
        /// Minimum height in dip; InitializeNativeButtonIfNeeded converts it to pixels, so at
        /// density 3 it gives 132 px.
        /// </summary>
        private const int DefaultHeight = 44;
        
        /// <summary>
        /// Rounded clip used by ClipCanvas. It is null until OnSizeChanged first runs, so drawing
        /// before the first layout is not clipped.
        /// </summary>
        private Path _path;

        #endregion

        #region ViewRenderer

        protected override void OnElementChanged(ElementChangedEventArgs<BasicButton> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Runs before the updaters because they all write to NativeButton. On a later
                // element change the existing native button is kept.
                InitializeNativeButtonIfNeeded();

                UpdateFont();
                UpdateText();
                UpdateTextColors();
                UpdateBackground();
                UpdatePadding();
                UpdateAccessibility();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each branch returns after its update, so a property is handled only by the first
            // branch it matches.
            if (e.PropertyName == BasicButton.FontFamilyProperty.PropertyName ||
                e.PropertyName == BasicButton.FontSizeProperty.PropertyName ||
                e.PropertyName == BasicButton.FontAttributesProperty.PropertyName)
            {
                UpdateFont();
                FormsButton.RequestNewMeasure();
                return;
            }

            // Suffix match means any property whose name ends in TextColor, such as the pressed
            // and disabled variants read by UpdateTextColors, rebuilds the whole color state list.
            if (e.PropertyName.EndsWith("TextColor", StringComparison.InvariantCulture))
            {
                UpdateTextColors();
                return;
            }

            if (e.PropertyName == BasicButton.TextProperty.PropertyName ||
                e.PropertyName == BasicButton.TextUnderlinedProperty.PropertyName)
            {
                UpdateText();
                FormsButton.RequestNewMeasure();
                return;
            }

            // The normal, pressed and disabled background and border colors, plus radius and
            // width, all feed the three state drawables, so a change to any of them rebuilds the
            // whole background.
            if (e.PropertyName.EndsWith("BackgroundColor", StringComparison.InvariantCulture) ||
                e.PropertyName.EndsWith("BorderColor", StringComparison.InvariantCulture) ||
                e.PropertyName == BasicButton.BorderRadiusProperty.PropertyName ||
                e.PropertyName == BasicButton.BorderWidthProperty.PropertyName)
            {
                UpdateBackground();
                return;
            }

            if (e.PropertyName == BasicButton.PaddingProperty.PropertyName)
            {
                UpdatePadding();
                FormsButton.RequestNewMeasure();
                return;
            }

            if (e.PropertyName == BasicButton.AccessibilityNameProperty.PropertyName)
            {
                UpdateAccessibility();
            }
        }

        protected override void UpdateBackgroundColor()
        {
            // Prevent the renderer from overriding the DSButton.BackgroundColor
        }

        /// <summary>
        /// Returning false while Command.CanExecute is false means the native button never receives
        /// the touch, so it shows no pressed state and raises no Click. Without a command, or with
        /// an executable one, touches pass through normally.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (FormsButton != null && FormsButton.Command != null && !FormsButton.Command.CanExecute(FormsButton.CommandParameter))
            {
                return false;
            }

            return base.DispatchTouchEvent(e);
        }

        #endregion

        #region Init Control
        
        private void InitializeNativeButtonIfNeeded()
        {
            // Guard keeps a single native button and a single Click subscription per renderer.
            if (NativeButton != null)
            {
                return;
            }

            var nativeButton = new Android.Widget.Button(PlatformUtils.Context,
                attrs: null,
                16974188
            );

            // Below API level 21 the renderer view draws through a software layer. The check also
            // requires the renderer's view group to exist.
            if (ViewGroup != null && (int)Build.VERSION.SdkInt < 21) // Lollipop
            {
                SetLayerType(LayerType.Software, paint: null);
            }

            SetNativeControl(nativeButton);

            NativeButton.SetMinHeight(ToIntPixelSize(DefaultHeight));
            NativeButton.SetAllCaps(allCaps: false);
            NativeButton.Gravity = GravityFlags.Center;
            
            // Unsubscribed again in Dispose.
            NativeButton.Click += HandleOnTouchUpInside;
        }

        #endregion

        #region Life cycle

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose detaches the handler. The null check covers a renderer
            // disposed before a native button was created.
            if (NativeButton != null && disposing)
            {
                NativeButton.Click -= HandleOnTouchUpInside;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region UI Updaters

        private void UpdateFont()
        {
            Font font = FormsButton.GetFormsFont();
            NativeButton.Typeface = font.ToTypeface();
            NativeButton.SetTextSize(ComplexUnitType.Dip, font.ToScaledPixel());
        }

        private void UpdateTextColors()
        {
            // Color.Default marks a property as unset, and each unset color falls back as shown
            // below.
            var textColorAssigned = FormsButton.TextColor != Xamarin.Forms.Color.Default;
            var pressedTextColorAssigned = FormsButton.PressedTextColor != Xamarin.Forms.Color.Default;
            var disabledTextColor = FormsButton.DisabledTextColor != Xamarin.Forms.Color.Default;

            // Normal
            var textColor = textColorAssigned ? FormsButton.TextColor.ToAndroid() : _defaultNormalTextColor;
            // Pressed
            var pressedTextColor = pressedTextColorAssigned ? FormsButton.PressedTextColor.ToAndroid() :
                                   textColorAssigned    ? PressedEffectColor(textColor) :
                                                           _defaultHighlightedTextColor;
            // Disabled
            var disabledColor = disabledTextColor ? FormsButton.DisabledTextColor.ToAndroid() :
                                textColorAssigned ? textColor :
                                                    _defaultDisabledTextColor;

            // Example: with only TextColor set to opaque red, pressed is red at alpha 127 and
            // disabled is plain red. With nothing set, the colors are blue, half-alpha blue and
            // light gray.
            UpdateTextColorStateList(textColor, pressedTextColor, disabledColor);
        }

        /// <summary>
        /// Copies the color through its ARGB int and halves only the alpha byte, truncating: 200
        /// becomes 100 and 255 becomes 127. RGB stays unchanged.
        /// </summary>
        private static Android.Graphics.Color PressedEffectColor(Android.Graphics.Color normalColor)
        {
            var pressedColor = new Android.Graphics.Color(normalColor.ToArgb());
            // Reduce the original alpha to half to simulate the original pressed effect
            pressedColor.A = (byte)(pressedColor.A * 0.5);
            return pressedColor;
        }

        private void UpdateTextColorStateList(Android.Graphics.Color textColor, Android.Graphics.Color pressedTextcolor, Android.Graphics.Color disabledTextColor)
        {
            // Order must match _resourceAttributeStates: disabled, pressed, then the catch-all
            // normal color. Each Android color converts implicitly to its packed ARGB int.
            var colors = new int[] { disabledTextColor, pressedTextcolor, textColor };
            NativeButton.SetTextColor(new ColorStateList(_resourceAttributeStates, colors));
        }

        private void UpdateText()
        {
            // Underlining needs a spannable string spanning the whole text. A null text takes the
            // plain branch and so clears the button text.
            if (FormsButton.TextUnderlined && FormsButton.Text != null)
            {
                var content = new SpannableString(FormsButton.Text);
                content.SetSpan(new UnderlineSpan(), 0, content.Length(), SpanTypes.Null);
                NativeButton.TextFormatted = content;
            }
            else
            {
                NativeButton.Text = FormsButton.Text;
            }

            // Set on every text update, so the button stays reachable by focus navigation.
            NativeButton.Focusable = true;
        }

        private void UpdatePadding()
        {
            if (NativeButton == null)
            {
                return;
            }

            var formsPadding = FormsButton.Padding;
            // Each Forms padding side is in dip and is converted and truncated to pixels. At
            // density 2, 10.5 gives 21 px and 10.3 gives 20 px.
            NativeButton.SetPadding(ToIntPixelSize((float)formsPadding.Left), ToIntPixelSize((float)formsPadding.Top), ToIntPixelSize((float)formsPadding.Right), ToIntPixelSize((float)formsPadding.Bottom));
            FormsButton.RequestNewMeasure();
        }

        private void UpdateAccessibility()
        {
            // Only a non-null name is applied. Setting it back to null leaves the previous
            // description and importance in place.
            if (Element.AccessibilityName != null)
            {
                NativeButton.ImportantForAccessibility = ImportantForAccessibility.Yes;
                NativeButton.ContentDescription = Element.AccessibilityName;
            }
        }

        private void UpdateBackground()
        {
            // Default colors
            Android.Graphics.Color defaultColor = GetColorFromPropertyOrDefault(FormsButton.BackgroundColor, _defaultBackgroundColor);
            // Pressed and disabled backgrounds fall back to the normal background, which itself
            // falls back to white.
            Android.Graphics.Color pressedColor = GetColorFromPropertyOrDefault(FormsButton.PressedBackgroundColor, defaultColor);
            Android.Graphics.Color disabledColor = GetColorFromPropertyOrDefault(FormsButton.DisabledBackgroundColor, defaultColor);

            // Without an explicit BorderColor, each state's border takes that state's background
            // color and so blends in. With one set, the pressed and disabled borders reuse it
            // unless they are set themselves.
            bool hasBorderColor = FormsButton.BorderColor != Xamarin.Forms.Color.Default;
            Android.Graphics.Color borderColor = GetColorFromPropertyOrDefault(FormsButton.BorderColor, defaultColor);
            Android.Graphics.Color pressedBorderColor = GetColorFromPropertyOrDefault(FormsButton.PressedBorderColor, hasBorderColor ? borderColor : pressedColor);
            Android.Graphics.Color disabledBorderColor = GetColorFromPropertyOrDefault(FormsButton.DisabledBorderColor, hasBorderColor ? borderColor : disabledColor);

            // Width is truncated to whole pixels for SetStroke, while radius stays fractional. At
            // density 2, BorderWidth 1.5 and BorderRadius 8 give a 3 px stroke and 16 px corners.
            var borderWidth = ToIntPixelSize(FormsButton.BorderWidth);
            var borderRadius = ToPixelSize(FormsButton.BorderRadius);

            // Create backgrounds
            Drawable normalGradientDrawable = BuildGradientDrawable(defaultColor, borderColor, borderWidth, borderRadius);
            Drawable pressedGradientDrawable = BuildGradientDrawable(pressedColor, pressedBorderColor, borderWidth, borderRadius);
            Drawable disabledGradientDrawable = BuildGradientDrawable(disabledColor, disabledBorderColor, borderWidth, borderRadius);

            UpdateBackgroundColorsStateList(normalGradientDrawable, pressedGradientDrawable, disabledGradientDrawable);
        }

        private void UpdateBackgroundColorsStateList(Drawable normalGD, Drawable pressedGD, Drawable disabledGD)
        {
            var drawables = new StateListDrawable();
            drawables.AddState(_resourceAttributeStates[0], disabledGD);
            drawables.AddState(_resourceAttributeStates[1], pressedGD);
            drawables.AddState(_resourceAttributeStates[2], normalGD);
            NativeButton.Background = drawables;
        }

        private GradientDrawable BuildGradientDrawable(Android.Graphics.Color backgroundColor, Android.Graphics.Color borderColor, int borderWidth, float borderRadius)
        {
            var drawable = new GradientDrawable();
            drawable.SetStroke(borderWidth, borderColor);
            drawable.SetCornerRadius(borderRadius);
            drawable.SetColor(backgroundColor);
            return drawable;
        }

        private Android.Graphics.Color GetColorFromPropertyOrDefault(Xamarin.Forms.Color formsColor, Android.Graphics.Color defaultColor)
        {
            // Color.Default is the unset marker; any other Forms color is converted to its Android
            // equivalent.
            return formsColor == Xamarin.Forms.Color.Default ? defaultColor : formsColor.ToAndroid();
        }

        #endregion
        
        #region Draw
        
        /// <summary>
        /// Lets ClipCanvas wrap both the void Draw and the bool-returning DrawChild with one
        /// signature.
        /// </summary>
        private delegate bool DrawCanvas();

        public override void Draw(Canvas canvas)
        {
            ClipCanvas(canvas, drawCanvas: delegate { CallBaseDraw(canvas); return true; });
        }

        /// <summary>
        /// Save and Restore bracket the clip so it affects only the wrapped drawing, not what is
        /// drawn afterwards. The delegate's result is passed through unchanged.
        /// </summary>
        private bool ClipCanvas(Canvas canvas, DrawCanvas drawCanvas)
        {
            canvas.Save();
            if (_path != null)
            {
                canvas.ClipPath(_path);
            }

            var retVal = drawCanvas();
            
            canvas.Restore();

            return retVal;
        }

        /// <summary>
        /// Children are clipped to the same rounded path as the button itself.
        /// </summary>
        protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            return ClipCanvas(canvas, delegate { return CallBaseDrawChild(canvas, child, drawingTime); });
        }

        public override Xamarin.Forms.SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            // Reapplies the text before measuring, so the native button is measured with the
            // current text and underline.
            UpdateText();

            var request = base.GetDesiredSize(widthConstraint, heightConstraint);

            return request;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // The path covers the whole new size with the current BorderRadius in pixels. For
            // example, 200 by 88 px with radius 8 at density 2 rounds each corner by 16 px.
            float radius = ToPixelSize(FormsButton.BorderRadius);

            base.OnSizeChanged(w, h, oldw, oldh);
            var rctF = new RectF(0, 0, w, h);
            _path = new Path();

            _path.AddRoundRect(rctF, radius, radius, Path.Direction.Cw);
            _path.Close();
        }



        #region Dirty Hacks

        /// <summary>
        /// Wraps the base calls so they can be passed as DrawCanvas delegates; the void base Draw
        /// is reported as true.
        /// </summary>
        private bool CallBaseDraw(Canvas canvas)
        {
            base.Draw(canvas);
            return true;
        }

        private bool CallBaseDrawChild(Canvas canvas, View child, long drawingTime)
        {
            return base.DrawChild(canvas, child, drawingTime);
        }

        #endregion
        
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Forwards native clicks to the Forms button; the null check covers a click arriving while
        /// no element is set.
        /// </summary>
        private void HandleOnTouchUpInside(object sender, EventArgs e)
        {
            if (FormsButton != null)
            {
                FormsButton.Clicked();
            }
        }

        #endregion

        private float ToPixelSize(float dipSize)
        {
            // Multiplies dip by display density, so 44 dip at density 2.75 gives 121 px.
            return dipSize * Resources.DisplayMetrics.Density;
        }

        private int ToIntPixelSize(float dipSize)
        {
            return (int)ToPixelSize(dipSize);
        }
    }
}
