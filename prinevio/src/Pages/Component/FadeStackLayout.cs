/*
 * Shows and hides a stack layout by animating its opacity over 250 ms whenever the IsFadeIn
 * bindable property changes. Fading in makes it visible first, and fading out hides it afterwards.
 */
using System;
using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public class FadeStackLayout : StackLayout
    {
        public FadeStackLayout()
        {
            // Starts hidden at opacity 0, so the first true IsFadeIn fades in from nothing rather
            // than appearing at full opacity.
            Reset();
        }

        public static readonly BindableProperty IsFadeInProperty = BindableProperty.Create(
            nameof(IsFadeIn),
            typeof(bool),
            typeof(FadeStackLayout),
            false,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var me = (FadeStackLayout)bindable;
                var isFadeIn = (bool)newValue;
                
                if (isFadeIn)
                {
                    me.IsVisible = true;
                    MainThread.InvokeAsync(async () =>
                    {
                        me.CancelAnimations();
                        await me.FadeTo(1, 250);
                    });
                }
                else
                {
                    MainThread.InvokeAsync(async () =>
                    {
                        me.CancelAnimations();
                        var succeeded = await me.FadeTo(0, 250);
                        // FadeTo yields true when it is cancelled, so the layout is hidden only
                        // after an uninterrupted fade-out; a fade-in that cancels it keeps the
                        // layout shown.
                        if (!succeeded)
                        {
                            me.IsVisible = false;
                        }
                    });
                }
            });
    
        private bool IsFadeIn
        {
            get => (bool)GetValue(IsFadeInProperty);
            set => SetValue(IsFadeInProperty, value);
        }

        public void Reset()
        {
            IsVisible = false;
            Opacity = 0;
        }
    }
}
