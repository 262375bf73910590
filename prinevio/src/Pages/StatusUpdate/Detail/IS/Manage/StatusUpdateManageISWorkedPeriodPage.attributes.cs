using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Decorator.Attributes;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    [DecorateCleanableViews]
    public partial class StatusUpdateManageISWorkedPeriodPage : PeContentPage
    {
    }
} 
