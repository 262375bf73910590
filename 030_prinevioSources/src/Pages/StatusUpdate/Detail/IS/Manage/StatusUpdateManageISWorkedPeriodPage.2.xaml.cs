using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Decorator.Attributes;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    [DecorateCleanableViews]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateManageISWorkedPeriodPage : PeContentPage
    {
    }
} 
