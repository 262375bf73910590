using System;
using System.Threading.Tasks;

using NormeZo.UIComponents.Views.Snackbars.Services;
using NormeZo.UIComponents.Views.Snackbars.Views;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Snackbars.Config
{
    /// <summary>
    /// Represents the snackbar's configuration.
    /// </summary>
    public class SnackbarConfig
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SnackbarConfig"/> class
        /// using a message.
        /// </summary>
        /// <param name="message">Message to display on the snackbar.</param>
        public SnackbarConfig(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SnackbarConfig"/> class
        /// using a message and a callback for notifying the snackbar has been dismissed.
        /// </summary>
        /// <param name="message">Message to display on the snackbar.</param>
        /// <param name="onDismiss">The method to be called when the snackbar has been dismissed.</param>
        public SnackbarConfig(string message, SnackbarDismissedDelegate onDismiss)
            : this(message)
        {
            OnDismiss = onDismiss;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SnackbarConfig"/> class
        /// using a message and a callback for notifying the snackbar has been dismissed.
        /// </summary>
        /// <param name="message">Message to display on the snackbar.</param>
        /// <param name="onDismiss">The method to be called when the snackbar has been dismissed.</param>
        public SnackbarConfig(string message, Func<bool, Task> onDismiss)
            : this(message)
        {
            // The returned task is not awaited, so exceptions thrown in the async callback do not
            // reach the caller.
            OnDismiss = (wasClicked) => onDismiss(wasClicked);
        }

        #endregion
        /// <summary>
        /// The message to display on the snackbar.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }

        /// <summary>
        /// The title of the action to display on the snackbar when the action can be invoked.
        /// </summary>
        public string ActionTitle
        {
            get;
            private set;
        }

        ///	<summary>
        ///	Gets or sets the method to be executed when when the snackbar action is invoked.
        ///	</summary>
        public Action OnClick
        {
            get;
            private set;
        }

        ///	<summary>
        ///	Gets or sets the method to be executed when when the snackbar has been dismissed.
        ///	The boolean value will be <c>true</c> when the snackbar was dismissed by clicking it or its action.
        ///	It will be <c>false</c> otherwise (timeout, touch outside, programmatically).
        ///	</summary>
        public SnackbarDismissedDelegate OnDismiss
        {
            get;
            private set;
        }

        ///	<summary>
        ///	Whether to automatically dismiss the snackbar when clicking it or the snackbar's action button.
        ///	</summary>
        public bool DismissOnClick
        {
            get;
            private set;
        }

        /// <summary>
        /// This defaults to true: a bar closes on an outside touch unless
        /// DismissWhenClickOutside(false) is called.
        /// </summary>
        public bool DismissOnClickOutside { get; private set; } = true;

        ///	<summary>
        ///	How long in milliseconds to display the snackbar. <c>0</c> means the snackbar will not be dismissed
        ///	programmatically, but explicitly (touch outside, or action activated).
        ///	</summary>
        public int DurationInMillis
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the position where the snapbar will appear.
        /// </summary>
        public SnackbarPosition Position
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a custom style for the snackbar.
        /// </summary>
        public Style SnackbarStyle
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets the view animation to be used when showing or dismissing the snackbar.
        /// </summary>
        public SnackbarViewAnimation ViewAnimation
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds an action for the snackbar.
        /// </summary>
        /// <param name="onClick">The method to be executed when the snackbar action is invoked.</param>
        /// <returns>The <see cref="SnackbarConfig"/>object itself.</returns>
        public SnackbarConfig WithAction(Action onClick)
        {
            return WithAction(null, onClick);
        }
        
        /// <summary>
        /// Adds an action for the snackbar.
        /// </summary>
        /// <param name="actionTitle">The title of the button that will trigger the provided action.</param>
        /// <param name="onClick">The method to be executed when the snackbar action is invoked.</param>
        /// <returns>The <see cref="SnackbarConfig"/>object itself.</returns>
        public SnackbarConfig WithAction(string actionTitle, Action onClick)
        {
            // A null title is allowed; the parameterless WithAction overloads pass null.
            ActionTitle = actionTitle;
            OnClick = onClick;
            return this;
        }
        /// <summary>
        /// Adds an action for the snackbar.
        /// </summary>
        /// <param name="onClick">The method to be executed when the snackbar action is invoked.</param>
        /// <returns>The <see cref="SnackbarConfig"/>object itself.</returns>
        public SnackbarConfig WithAction(Func<Task> onClick)
        {
            return WithAction(null, onClick);
        }
        
        /// <summary>
        /// Adds an action for the snackbar.
        /// </summary>
        /// <param name="actionTitle">The title of the button that will trigger the provided action.</param>
        /// <param name="onClick">The method to be executed when the snackbar action is invoked.</param>
        /// <returns>The <see cref="SnackbarConfig"/>object itself.</returns>
        public SnackbarConfig WithAction(string actionTitle, Func<Task> onClick)
        {
            this.ActionTitle = actionTitle;
            // The task from onClick is dropped, so the snackbar does not wait for the action to
            // finish before dismissing.
            this.OnClick = () => onClick();
            return this;
        }

        /// <summary>
        /// Defines whether the snackbar must be dismissed when clicked.
        /// </summary>
        /// <param name="value"><c>true</c> to dismiss, <c>false</c> otherwise.</param>
        /// <returns>The <see cref="SnackbarConfig"/> object itself.</returns>
        public SnackbarConfig DismissWhenClicked(bool value)
        {
            // When true, a click dismisses the bar even without an OnClick action.
            this.DismissOnClick = value;
            return this;
        }

        /// <summary>
        /// Defines whether the snackbar must be dismissed when the user clicks outside of the snackbar's area.
        /// </summary>
        /// <param name="value"><c>true</c> to dismiss when clicking outside, <c>false</c> otherwise.</param>
        /// <returns>The <see cref="SnackbarConfig"/> object itself</returns>
        public SnackbarConfig DismissWhenClickOutside(bool value)
        {
            this.DismissOnClickOutside = value;
            return this;
        }

        /// <summary>
        /// Sets the duration for displaying the snackbar programmatically.
        /// </summary>
        /// <param name="milliseconds">Duration in milliseconds.</param>
        /// <returns>The <see cref="SnackbarConfig"/> object itself.</returns>
        public SnackbarConfig WithDuration(int milliseconds)
        {
            // The value is not checked. Zero or negative means no timer, so the bar is never
            // closed by time; 3000 closes it 3 seconds after the show animation ends.
            this.DurationInMillis = milliseconds;
            return this;
        }

        /// <summary>
        /// Sets the position for displaying the snackbar.
        /// </summary>
        /// <param name="position">The location on the screen where the snackbar will appear.</param>
        /// <returns>The <see cref="SnackbarConfig"/> object itself</returns>
        public SnackbarConfig WithPosition(SnackbarPosition position)
        {
            // Position is only stored here; its default is the enum's zero value.
            this.Position = position;

            return this;
        }

        /// <summary>
        /// Sets the style of the snackbar.
        /// </summary>
        /// <param name="snackbarStyle">The <see cref="Style"/> to apply to the snackbar.</param>
        /// <returns>The <see cref="SnackbarConfig"/> object itself.</returns>
        public SnackbarConfig WithStyle(Style snackbarStyle)
        {
            SnackbarStyle = snackbarStyle;
            return this;
        }

        /// <summary>
        /// Sets the show and dismiss animation; like the other setters, it returns this so calls
        /// can be chained.
        /// </summary>
        public SnackbarConfig WithViewAnimation(SnackbarViewAnimation viewAnimation)
        {
            ViewAnimation = viewAnimation;
            return this;
        }
    }
}
