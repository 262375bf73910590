/*
 * Settings for one registered page: the key it is navigated by, the page class, and whether it
 * should stay out of the history.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.Configurations
{
    public class PageConfiguration
    {
        public PageConfiguration(string pageKey, Type pageType, bool noHistory = false)
        {
            this.PageKey = pageKey;
            this.PageType = pageType;
            this.NoHistory = noHistory;
        }

        public string PageKey { get; set; }
        public Type PageType { get; set; }
        public Boolean NoHistory { get; set; }
    }
}
