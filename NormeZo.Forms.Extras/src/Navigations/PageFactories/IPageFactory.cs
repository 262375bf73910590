/*
 * Creates a Page of a given Type from an argument array.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.PageFactories
{
    public interface IPageFactory
    {
        Page Instanciate(Type pageType, object[] args);
    }
}
