/*
 * Deaf help view model that raises ResetNeeded as a plain event.
 */
using System;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper
{
    public interface IDeafHelperViewModel : IPeViewModelBase
    {
        event EventHandler ResetNeeded;
    }
}
