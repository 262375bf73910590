/*
 * Draws ZaltevanImageButton as a normal Android button with a bitmap painted centred over its
 * content. The bitmap is loaded from Source when the element is attached and reloaded when Source
 * or IsEnabled changes. After each load the control is invalidated and laid out again, so
 * DispatchDraw paints the image after the button's own drawing. The image size comes from
 * ImageWidthRequest and ImageHeightRequest in dp and is limited to the view's size.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using NormeZo.Commons.Components;
using NormeZo.Commons.Droid.Utils;
using NormeZo.Utils.Droid;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.Commons.Droid.Components
{
    public class ZaltevanImageButtonRenderer : ButtonRenderer
    {
        Bitmap _centeredImage;

        ZaltevanImageButton FormsObject => (ZaltevanImageButton) Element;

        public ZaltevanImageButtonRenderer(Context context) : base(context) { }

        protected override async void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            
            if (Element != null && FormsObject.Source != null)
            {
                await SetImageSourceAsync(FormsObject);
            }
        }

        async Task SetImageSourceAsync(ZaltevanImageButton model)
        {
            var source = model.Source;
            // A null Source clears the cached bitmap, so DispatchDraw stops drawing an image.
            _centeredImage = source != null ? await GetBitmapAsync(source) : null;
            
            if (Control != null) 
            {
                Control.Invalidate();
                Control.RequestLayout();
            }
        }

        async Task<Bitmap> GetBitmapAsync(Xamarin.Forms.ImageSource source)
        {
            var handler = ImageSourceUtils.GetImageSourceHandler (source);
            // The handler picked for the source's type loads the bitmap. Passing the default token
            // means the load can't be cancelled.
            return await handler.LoadImageAsync(source, Context, default);
        }


        protected override async void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if (e.PropertyName == ZaltevanImageButton.SourceProperty.PropertyName ||
                e.PropertyName == Xamarin.Forms.VisualElement.IsEnabledProperty.PropertyName)
            {                
                await SetImageSourceAsync(FormsObject);
            }
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);
            
            if (_centeredImage != null)
            {
                int width = (int) (FormsObject.ImageWidthRequest * PlatformUtils.Density);
                int height = (int) (FormsObject.ImageHeightRequest * PlatformUtils.Density);

                int x = 0;
                int y = 0;
                // Each axis is centred when the image fits; a side larger than the view is clamped
                // to it and starts at 0. E.g. 40 dp at density 2 in a 120 px wide button gives
                // width 80 and x = (120 − 80) / 2 = 20.
                if (width > Width)
                {
	                width = Width;
                }
                else
                {
	                x = (Width - width) / 2;
                }

                if (height > Height)
                {
	                height = Height;
                }
                else
                {
	                y = (Height - height) / 2;
                }

                // The null source rectangle takes the whole bitmap and scales it into the
                // destination without keeping its aspect ratio.
                canvas.DrawBitmap(_centeredImage, null, new Rect(x, y, width + x, height + y), null);
            }
        }
    }
}
