using Xamarin.Forms;

namespace prinevio.Sources.Services.Snackbars
{
    /// <summary>
    /// Moves the snackbar so it is not hidden by registered elements.
    /// </summary>
    public interface ISnackbarOffsetService
    {
        /// <summary>
        /// Returns the default offset value.
        /// </summary>
        double DefaultOffset { get; }

        /// <summary>
        /// Register the element on the offset.
        /// </summary>
        void Register(VisualElement visualElement);

        /// <summary>
        /// Sets the offset value.
        /// </summary>
        void SetOffset(VisualElement visualElement);

        /// <summary>
        /// Sets the offset value.
        /// </summary>
        void SetOffset(double offset);

        /// <summary>
        /// Sets the offset value to the DefaultOffset.
        /// </summary>
        void ResetOffset();
    }
}
