namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    public partial class NeedToUpdateContactInfoView
    {
    }
}
