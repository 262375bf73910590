namespace SeldeTo.Core.Component.Navigation.Page.TabPage
{
    /// <summary>
    /// Content page shown as a tab of a PeTabPage: its view model is told when the tab appears or
    /// disappears.
    /// </summary>
    public class PeContentTabPage : PeContentPage
    {
        public PeContentTabPage(IPeTabPageViewModel context) : base(context)
        {
        }

        public void UpdatePageState(TabPageState state)
        {
            if (state == TabPageState.Disappear)
            {
                ForceNotifyDisappearing();
            }
            else
            {
                ForceNotifyAppearing();
            }
        }

        public void ForceNotifyAppearing()
        {
            Vm<IPeTabPageViewModel>()?.OnTabAppearing();
        }

        public void ForceNotifyDisappearing()
        {
            Vm<IPeTabPageViewModel>()?.OnTabDisappearing();
        }
    }
}
