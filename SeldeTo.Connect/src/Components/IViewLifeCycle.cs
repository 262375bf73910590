namespace SeldeTo.Connect.Components
{
    using System;

    /// <summary>
    /// Interface that specifie the declaration of visibility events to implement in a software component
    /// </summary>
    public interface IViewLifeCycle : IDisposable
    {
        /// <summary>
        /// Event triggered when a page is displayed
        /// </summary>
        void OnAppearing();
        
        /// <summary>
        /// Event triggered when a page get back to background
        /// </summary>
        void OnDisappearing();
    }
}
