/*
 * Immutable description of one expandable help block: three display strings, whether it opens
 * expanded, and the handler to run on expansion. HelpSectionView reads it as its binding context
 * and subscribes OnExpand to its Expanded event.
 */
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help.Components
{
    public class HelpSection
    {
        public string          Title                { get; }
        public string          SubTitle             { get; }
        public string          Content              { get; }
        public bool            IsInitiallyExpanded  { get; }
        public EventHandler    OnExpand             { get; }
        
        public HelpSection(string title, string subTitle, string content, bool isInitiallyExpanded, EventHandler onExpand)
        {
            Title               = title;
            SubTitle            = subTitle;
            Content             = content;
            IsInitiallyExpanded = isInitiallyExpanded;
            OnExpand            = onExpand;
        }
    }
}
