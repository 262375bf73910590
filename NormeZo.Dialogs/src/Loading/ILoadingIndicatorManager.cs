/*
 * Counts show and disable requests to decide whether the loading indicator appears.
 */
using System;

namespace NormeZo.Dialogs.Loading
{
    public interface ILoadingIndicatorManager
    {

        void RequestShowLoading(String title, LoadingPriority priority = LoadingPriority.NORMAL);

        void RequestHideLoading();

        bool IsEnabled();

        void Disable();

        void Enable();

    }
}
