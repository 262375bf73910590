/*
 * Renders a search entry on Android. It configures the native EditText from the Forms element:
 * suggestions, IME action, padding, focusability and alignment. It then attaches a clear icon in
 * the right compound drawable slot, using either the drawable already there or a bitmap loaded
 * from ClearButtonSource. The icon's visibility follows the text, the focus and ClearButtonMode. A
 * touch on the icon runs ClearCommand or empties the text, then notifies the element. When
 * AndroidTextChangePatched is set, key and clear-icon flags let the text watcher ignore an
 * emptying of the text that neither the Del key nor the icon caused.
 */
using System;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using SeldeTo.Core.Component.Enum;

using NormeZo.Commons.Droid.Components;

using AView = Android.Views.View;
using AKeycode = Android.Views.Keycode;
using APaintFlags = Android.Graphics.PaintFlags;
using EntryEditText = Xamarin.Forms.Platform.Android.EntryEditText;
using SeldeTo.Core.Component;
using Android.App;
using Android.Support.V4.Widget;


namespace SeldeTo.Core.Droid.Component
{
    public class PeSearchEntryRenderer : ZaltevanEntryRenderer, ITextWatcher, AView.IOnKeyListener
    {
        /// <summary>
        /// The clear icon is kept even while hidden: shown means it sits in compound drawable slot
        /// 2 (right), and hidden means that slot is null.
        /// </summary>
        private Drawable _clearIcon;
        /// <summary>
        /// Icon size in pixels, set in InitClearButton; the width also sets the width of the tap
        /// zone in SearchEntryTouched.
        /// </summary>
        private int _clearIconWidth;
        private int _clearIconHeight;

        /// <summary>
        /// Set by a clear-icon tap or a Del key-down and cleared after each text change, but only
        /// while AndroidTextChangePatched is true.
        /// </summary>
        private Boolean _clearIconClicked = false;
        private Boolean _delKeyPressed = false;

        #region Constructors

        public PeSearchEntryRenderer()
        {
        }

        #endregion

        /// <summary>
        /// Casts without a check, so the element must be a PeSearchEntry.
        /// </summary>
        private PeSearchEntry FormsEntry => (PeSearchEntry)Element;

        private bool IsAndroidTextChangePatched => FormsEntry != null && FormsEntry.AndroidTextChangePatched;

        #region Events redefined

        /// <summary>
        /// Async void, so everything before the await runs at once, while the clear icon may be
        /// attached later once its bitmap has loaded.
        /// </summary>
        protected override async void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            PeSearchEntry element = (PeSearchEntry)e.NewElement;

            if (Control != null && element != null)
            {
                EntryEditText editText = Control as EntryEditText;

                if (!element.SpellChecking)
                {
                    // Adds the no-suggestions flag to the existing input type rather than
                    // replacing it.
                    editText.InputType = editText.InputType | InputTypes.TextFlagNoSuggestions;
                }

                editText.ImeOptions = ConvertReturnKey(element.ReturnKeyType);

                // The handler is removed before it is added so repeated element changes don't
                // attach it twice; the Done action gets no search handler.
                if (editText.ImeOptions == ImeAction.Search)
                {
                    editText.EditorAction -= OnSearchEditorAction;
                    editText.EditorAction += OnSearchEditorAction;
                }

                editText.SetOnKeyListener(this);

                // Sets the right padding to 10 dp, e.g. 20 px at density 2; the clear icon's tap
                // zone in SearchEntryTouched is measured from this padding.
                editText.SetPadding(editText.PaddingLeft, editText.PaddingTop, (int)(10 * this.Resources.DisplayMetrics.Density), editText.PaddingBottom);

                if (!element.IsFocusable)
                {
                    editText.Focusable = false;
                }

                // Gap between the text and the icon: 5 dp, e.g. 10 px at density 2.
                editText.CompoundDrawablePadding = (int)(this.Resources.DisplayMetrics.Density * 5);

                UpdateAlignment();

                await InitClearButton(element);
            }
        }

        #endregion

        #region ITextWatcher

        void ITextWatcher.BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        /// <summary>
        /// Pushes the native text back to the Forms Text property, skipping the suspicious empty
        /// change and the empty-to-empty case.
        /// </summary>
        void ITextWatcher.OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            var newEntryText = s.ToString();

            if (CheckIfTextChangeHasWrongBehavior(newEntryText))
            {
                return;
            }

            // No need to unnecessary update Text property - it will prevent blinking on some devices:
            // https://bugzilla.xamarin.com/show_bug.cgi?id=32952
            if (string.IsNullOrEmpty(Element.Text) && s.Length() == 0)
            {
                return;
            }

            ((IElementController)Element).SetValueFromRenderer(Entry.TextProperty, s.ToString());
        }

        /// <summary>
        /// Runs after every edit, so each flag covers only the one change that follows the key
        /// press or icon tap.
        /// </summary>
        void ITextWatcher.AfterTextChanged(IEditable s)
        {
            ResetCharacterDeletionFlags();
        }
        #endregion

        #region IOnKeyListener

        /// <summary>
        /// Only records whether Del was pressed; returning false leaves the key to normal handling.
        /// </summary>
        public bool OnKey(AView v, Keycode keyCode, KeyEvent e)
        {
            SetDelKeyPressedFlag(keyCode, e);

            return false;
        }

        #endregion

        #region App.Android.xaml.cs class copy

        /// <summary>
        /// True for a change to empty text while focused, when the old text had at least two
        /// characters and no Del key or clear tap came first. E.g. Text "abc" becoming "" with both
        /// flags false is ignored, so the Forms Text stays "abc"; a one-character text or a clear
        /// tap passes through.
        /// </summary>
        private bool CheckIfTextChangeHasWrongBehavior(string newEntryText)
        {
            return IsAndroidTextChangePatched
                && Element.IsFocused
                && !string.IsNullOrEmpty(Element.Text)
                && Element.Text.Length > 1
                && string.IsNullOrEmpty(newEntryText)
                && !_delKeyPressed
                && !_clearIconClicked;
        }

        private void SetDelKeyPressedFlag(AKeycode keyCode, KeyEvent keyEvent)
        {
            // Only key-down events update the flag, and any other key sets it back to false, so
            // only a Del right before the change counts.
            if (IsAndroidTextChangePatched && keyEvent.Action == KeyEventActions.Down)
            {
                _delKeyPressed = keyCode == AKeycode.Del;
            }
        }

        private void SetClearIconClickedFlag()
        {
            if (IsAndroidTextChangePatched)
            {
                _clearIconClicked = true;
            }
        }

        private void ResetCharacterDeletionFlags()
        {
            if (IsAndroidTextChangePatched)
            {
                _delKeyPressed = false;
                _clearIconClicked = false;
            }
        }
        #endregion

        #region App.Android.xaml.cs class copy

        /// <summary>
        /// Done maps to Done; Search and every other value map to Search.
        /// </summary>
        private ImeAction ConvertReturnKey(ReturnKeyType type)
        {
            switch (type)
            {
                case ReturnKeyType.Search:
                    return ImeAction.Search;
                case ReturnKeyType.Done:
                    return ImeAction.Done;
                default:
                    return ImeAction.Search;
            }
        }

        #endregion

        #region SearchEntry Clear Button functions

        private async Task InitClearButton(PeSearchEntry element)
        {
            // Index 2 is the right drawable; one already set on the control takes precedence over
            // ClearButtonSource.
            _clearIcon = Control.GetCompoundDrawables()[2];

            if (_clearIcon == null && element.ClearButtonSource != null)
            {
                using (var clearIcon = await GetBitmapAsync(element.ClearButtonSource))
                {
                    _clearIcon = new BitmapDrawable(clearIcon);
                }
            }

            // Checked again because the element or control may have changed during the bitmap
            // await.
            if (Element != null && Control != null)
            {
                if (_clearIcon != null)
                {
                    // Uses half the intrinsic size scaled by density, with integer division first:
                    // a 48 px icon at density 2 gives 24 × 2 = 48 px, and a 47 px icon gives 23 ×
                    // 2 = 46 px.
                    _clearIconWidth = (int)(_clearIcon.IntrinsicWidth / 2 * Resources.DisplayMetrics.Density);
                    _clearIconHeight = (int)(_clearIcon.IntrinsicHeight / 2 * Resources.DisplayMetrics.Density);

                    _clearIcon.SetBounds(0, 0, _clearIconWidth, _clearIconHeight);
                    DefineClearIconVisibility(FormsEntry.IsFocused);

                    // Detaching before attaching leaves one subscription per event when this runs
                    // again.
                    Control.Touch -= SearchEntryTouched;
                    Element.Focused -= SearchEntryFocused;
                    Element.Unfocused -= SearchEntryUnfocused;
                    Control.TextChanged -= SearchEntryTextChanged;

                    Control.Touch += SearchEntryTouched;
                    Element.Focused += SearchEntryFocused;
                    Element.Unfocused += SearchEntryUnfocused;
                    Control.TextChanged += SearchEntryTextChanged;
                }
            }
        }

        /// <summary>
        /// Triggered by the IME search action or a hardware Enter; it raises the element's search
        /// event, then hides the soft keyboard.
        /// </summary>
        private void OnSearchEditorAction(object sender, TextView.EditorActionEventArgs args)
        {
            if (args.ActionId == ImeAction.Search ||
                (args.Event != null && args.Event.KeyCode == Keycode.Enter))
            {
                FormsEntry.SearchPressed(sender, args);

                InputMethodManager mIMManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                mIMManager.HideSoftInputFromWindow(Control.ApplicationWindowToken, HideSoftInputFlags.None);
            }
        }

        private void SearchEntryTouched(object sender, AView.TouchEventArgs e)
        {
            // With the icon hidden, the whole touch goes to the control.
            if (Control.GetCompoundDrawables()[2] != null)
            {
                // The tap zone is an icon-wide strip just left of the right padding: width 600,
                // padding 20 and icon 48 give X > 532.
                bool tappedIcon = e.Event.GetX() > (Control.Width - Control.PaddingRight - _clearIconWidth);

                if (tappedIcon)
                {
                    // Only the release inside the zone acts; down and move events inside the zone
                    // are not forwarded to the control.
                    if (e.Event.Action == MotionEventActions.Up)
                    {
                        // Marks the coming empty text as expected so the patched watcher doesn't
                        // drop it.
                        SetClearIconClickedFlag();
                        var clearCommand = ((PeSearchEntry)Element).ClearCommand;

                        // A ClearCommand replaces the default clearing; ClearPressed is raised in
                        // both cases.
                        if (clearCommand is object)
                        {
                            clearCommand.Execute(Element);
                        }
                        else
                        {
                            Control.Text = string.Empty;
                        }

                        ((PeSearchEntry)Element).ClearPressed();
                    }
                }
                else
                {
                    Control.OnTouchEvent(e.Event);
                }
            }
            else
            {
                Control.OnTouchEvent(e.Event);
            }
        }

        private void SearchEntryFocused(object sender, FocusEventArgs e)
        {
            DefineClearIconVisibility(true);
        }

        private void SearchEntryUnfocused(object sender, FocusEventArgs e)
        {
            DefineClearIconVisibility(false);
        }

        /// <summary>
        /// Re-evaluates icon visibility on every edit, since empty text hides it; on empty text it
        /// also reapplies the placeholder color to the hint.
        /// </summary>
        private void SearchEntryTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            var entryView = sender as EntryEditText;

            DefineClearIconVisibility(entryView.IsFocused);

            if (string.IsNullOrEmpty(e.Text.ToString()))
            {
                entryView.SetHintTextColor(FormsEntry.PlaceholderColor.ToAndroid());
            }
        }

        #endregion

        #region Image transformer functions

        /// <summary>
        /// Maps URI, file and stream sources to their handlers; any other kind gives null.
        /// </summary>
        IImageSourceHandler GetHandler(ImageSource source)
        {
            IImageSourceHandler returnValue = null;
            if (source is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (source is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (source is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }

            return returnValue;
        }


        private async Task<Bitmap> GetBitmapAsync(Xamarin.Forms.ImageSource source)
        {
            IImageSourceHandler handler = GetHandler(source);

            Bitmap bitmap = null;

            bitmap = await handler.LoadImageAsync(source, Context);

            return bitmap;
        }

        #endregion

        /// <summary>
        /// Empty text hides the icon in every mode; otherwise Never hides, Always shows,
        /// WhileEditing follows focus and UnlessEditing inverts it.
        /// </summary>
        private void DefineClearIconVisibility(bool isFocused)
        {
            if (FormsEntry != null)
            {
                if (String.IsNullOrEmpty(FormsEntry.Text))
                {
                    SetClearIconVisible(false);
                }
                else
                {
                    if (FormsEntry.ClearButtonMode == ClearButtonMode.Never)
                    {
                        SetClearIconVisible(false);
                    }
                    else if (FormsEntry.ClearButtonMode == ClearButtonMode.Always)
                    {
                        SetClearIconVisible(true);
                    }
                    else if (FormsEntry.ClearButtonMode == ClearButtonMode.WhileEditing)
                    {
                        SetClearIconVisible(isFocused);
                    }
                    else if (FormsEntry.ClearButtonMode == ClearButtonMode.UnlessEditing)
                    {
                        SetClearIconVisible(!isFocused);
                    }
                }
            }
        }

        /// <summary>
        /// Visibility is the presence of the right drawable; the drawables are reset only when it
        /// changes, and left, top and bottom stay as they are.
        /// </summary>
        protected void SetClearIconVisible(bool visible)
        {
            bool wasVisible = Control.GetCompoundDrawables()[2] != null;
            if (visible != wasVisible)
            {
                var x = visible ? _clearIcon : null;

                Control.SetCompoundDrawables(
                    Control.GetCompoundDrawables()[0],
                    Control.GetCompoundDrawables()[1],
                    x,
                    Control.GetCompoundDrawables()[3]);
            }
        }

        /// <summary>
        /// Unsubscribes the handlers attached in OnElementChanged and InitClearButton; removing a
        /// handler that was never added has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (Control != null)
            {
                Control.EditorAction -= new EventHandler<TextView.EditorActionEventArgs>(OnSearchEditorAction);
                Control.Touch -= new EventHandler<AView.TouchEventArgs>(SearchEntryTouched);
                Element.Focused -= new EventHandler<FocusEventArgs>(SearchEntryFocused);
                Element.Unfocused -= new EventHandler<FocusEventArgs>(SearchEntryUnfocused);
                Control.TextChanged -= new EventHandler<Android.Text.TextChangedEventArgs>(SearchEntryTextChanged);
            }
        }

        #region AppCompactEntryRenderer class extract

        /// <summary>
        /// Always centers vertically; Center maps to horizontal center, End to right, and Start or
        /// any other value to left.
        /// </summary>
        private void UpdateAlignment()
        {
            Control.Gravity = GravityFlags.CenterVertical | ToHorizontalGravityFlags(Element.HorizontalTextAlignment);
        }

        private static GravityFlags ToHorizontalGravityFlags(Xamarin.Forms.TextAlignment alignment)
        {
            switch (alignment)
            {
                case Xamarin.Forms.TextAlignment.Center:
                    return GravityFlags.CenterHorizontal;
                case Xamarin.Forms.TextAlignment.End:
                    return GravityFlags.Right;
                default:
                    return GravityFlags.Left;
            }
        }

        #endregion
    }
}
