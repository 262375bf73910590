/*
 * Renders the Forms text area on a custom native edit text whose keyboard action is Done. When the
 * first element attaches, the edit text gets inset scroll bars, overscroll only when content
 * scrolls, and a touch listener. On every element change, padding, background and hint are
 * cleared. The vertical scroll bar follows the element's IsVerticalScrollBarVisible on attach and
 * on each change of that property.
 */
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EditText = Android.Widget.EditText;
using Color = Android.Graphics.Color;

namespace NormeZo.UIComponents.Droid.Controls.InputFields.Internals
{
    public class DSInputFieldTextAreaRenderer : EditorRenderer
    {
        public DSInputFieldTextAreaRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Null when Element is not a DSInputFieldTextArea.
        /// </summary>
        private DSInputFieldTextArea FormsElement => Element as DSInputFieldTextArea;

        protected override FormsEditText CreateNativeControl()
        {
            return new DSInputFieldTextAreaNativeEditText(Context)
            {
                ImeOptions = ImeAction.Done,
            };
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                UpdateIsVerticalScrollBarVisible();
            }

            // A null OldElement marks the first attach, so the listener and scroll settings are
            // installed once rather than on every element change.
            if (e.OldElement == null && Control != null)
            {
                EditText textView = Control;
                textView.OverScrollMode = OverScrollMode.IfContentScrolls;
                textView.ScrollBarStyle = ScrollbarStyles.InsideInset;
                textView.SetOnTouchListener(new DSInputFieldTextAreaTouchListener());
            }

            if (Control != null)
            {
                Control.SetPadding(0, 0, 0, 0);
                Control.SetBackgroundColor(Color.Transparent);
                Control.SetHintTextColor(ColorStateList.ValueOf(Color.Transparent));
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName.Equals(nameof(DSInputFieldTextArea.IsVerticalScrollBarVisible)))
            {
                UpdateIsVerticalScrollBarVisible();
            }
        }

        private void UpdateIsVerticalScrollBarVisible()
        {
            Control.VerticalScrollBarEnabled = FormsElement.IsVerticalScrollBarVisible;
        }
    }
}
