/*
 * Base behavior for text validators. On attach it finds an InputView in the bindable, either the
 * bindable itself or, for layouts, the first one found depth-first among the descendants. It
 * routes that view's TextChanged events to the subclass handler and unsubscribes on detach. If no
 * InputView is found, it throws.
 */
using System;
using Xamarin.Forms;

namespace SeldeTo.DesignSystem.Components.InputFields.Validators
{
    public abstract class DSInputViewValidator : Behavior
    {
        protected override void OnAttachedTo(BindableObject bindable)
        {
            var inputView = FindInputView(bindable);
            inputView.TextChanged += HandleOnBindableTextChanged;
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            // Detaching repeats the same search to find the view to unsubscribe from.
            var inputView = FindInputView(bindable);
            inputView.TextChanged -= HandleOnBindableTextChanged;
        }

        protected abstract void HandleOnBindableTextChanged(object sender, TextChangedEventArgs args);

        private InputView FindInputView(BindableObject bindable)
        {
            var inputView = FindInputViewInBindable(bindable);
            if (inputView == null)
            {
                throw new Exception("This Behavior must be applied on an InputView");
            }

            return inputView;
        }

        private InputView FindInputViewInBindable(BindableObject bindable)
        {
            // Layout children are searched depth-first in child order, so the first InputView
            // found wins, even when it is nested inside another layout.
            if (bindable is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                    var inputView = FindInputViewInBindable(child);
                    if (inputView != null)
                    {
                        return inputView;
                    }
                }
            }

            if (bindable is InputView inputView1)
            {
                return inputView1;
            }

            return null;
        }
    }
}
