namespace prinevio.Sources.Pages.Agencies.Detail
{
    using Autofac;

    using SeldeTo.Core.Component.Navigation.Page;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AgencyDetailPage : PeContentPage
    {
    }
}
