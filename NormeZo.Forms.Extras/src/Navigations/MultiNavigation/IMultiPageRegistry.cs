/*
 * Registers a container type together with page types, and finds the container type for a page.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.MultiNavigation
{
    public interface IMultiPageRegistry
    {
        void Register(Type containerType, params Type[] pagesType);

        Type GetContainerType(Page page);

        bool IsRegistered(Type containerType);
    }
}
