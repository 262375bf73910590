using System.ComponentModel;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    /// <summary>
    /// One yes/no section of the special situations page; SpecialSituationSectionView binds to it.
    /// </summary>
    public interface ISpecialSituationSectionViewModel : INotifyPropertyChanged
    {
    }
}
