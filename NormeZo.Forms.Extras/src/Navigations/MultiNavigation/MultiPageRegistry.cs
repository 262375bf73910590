/*
 * Maps each container page type to the page types it hosts, so MultiNavigation can find which
 * container, if any, a page belongs in. Register can be called repeatedly for the same container;
 * the new types are appended to its list and duplicates are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.MultiNavigation
{
    public class MultiPageRegistry : IMultiPageRegistry
    {
        private readonly Dictionary<Type, List<Type>> _data = new Dictionary<Type, List<Type>>();

        /// <summary>
        /// Scans every container's list; a page type registered under more than one container
        /// resolves to whichever the dictionary enumerates first.
        /// </summary>
        public Type GetContainerType(Page page) {
            var pageType = page.GetType();

            foreach (var item in _data) {
                if (item.Value.Contains(pageType)) {
                    return item.Key;
                }
            }
            return null;
        }

        public bool IsRegistered(Type containerType) {
            return _data.ContainsKey(containerType);
        }

        public void Register(Type containerType, params Type[] pagesType) {
            List<Type> currentPagesType;

            if (_data.ContainsKey(containerType)) {
                currentPagesType = _data[containerType];
            }
            else {
                currentPagesType = new List<Type>();
                _data[containerType] = currentPagesType;
            }
            currentPagesType.AddRange(pagesType);
        }
    }
}
