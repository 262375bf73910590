/*
 * Holds one timeline entry for the native list view: identifier, title, subtitle, date, icon name,
 * read flag and date background colour. The constructor sets all of them, and every one stays
 * settable afterwards.
 */
using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Timeline.Data
{
    public class TimelineCellViewData : IZaltevanNativeListViewDataItem
    {
        public TimelineCellViewData(string id, string title, string subTitle, DateTime date, string icon, bool isRead, Color dateBackgroundColor)
        {   
            Id = id;
            Title = title;
            SubTitle = subTitle;
            Date = date;
            Icon = icon;
            IsRead = isRead;
            DateBackgroundColor = dateBackgroundColor;
        }

        public string Id{get;set;}    
        public string Title {get;set;}    
        public string SubTitle {get;set;}
        public DateTime Date {get;set;}
        public Color DateBackgroundColor {get;set;}
        public string Icon {get;set;}
        public bool IsRead {get;set;}
        /// <summary>
        /// Type is -1 for every instance; neither the constructor nor any setter can change it.
        /// </summary>
        public int Type => -1;
        
    }
}
