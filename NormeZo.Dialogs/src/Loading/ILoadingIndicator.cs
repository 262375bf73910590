/*
 * Draws or removes one loading indicator with a title.
 */
using System;
namespace NormeZo.Dialogs.Loading
{
    public interface ILoadingIndicator
    {

        void Show(String title);

        void Hide();

    }
}
