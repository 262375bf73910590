/*
 * Backs the job profile page. Init turns the section data into section view models and picks the
 * image, header and accessible texts based on whether any section exists. OnAppearing and both
 * commands report to the shared tracker. Both commands log a click and then navigate back. Init
 * must run before the page binds, because these properties stay null until then.
 */
using System.Windows.Input;
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Model.Session;
using System.Collections.Generic;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Pages.JobProfile.Components.Section;
using System.Linq;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Res;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.JobProfile
{
    public class JobProfileViewModel : PeViewModelBase, IJobProfileViewModel
    {
        private readonly IJobProfilePageTracker _tracker;
        
        private ICommand _closeCommand;
        private ICommand _validateCommand;

        public List<SectionViewModel> JobProfileSectionViewModels { get; private set; }
        public bool HasJobProfileSections { get; private set; }
        public string ImageSource { get; private set; }
        public string HeaderLabel { get; private set; }
        public string HeaderLabelAccessible { get; private set; }
        public string JobProfileNotEmptyMessage { get; private set; }
        public string JobProfileNotEmptyMessageAccessible { get; private set; }

        public JobProfileViewModel(ISessionManager session, 
            ILoginNavigationService navigationService, IJobProfilePageTracker tracker) : base(session, navigationService)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// A null list is treated like an empty one. For example, with null or no sections,
        /// HasJobProfileSections is false, ImageSource is "job_profile_empty_guy" and HeaderLabel
        /// is the empty-profile text.
        /// </summary>
        public void Init(List<JobProfileSectionData> jobProfileSections)
        {
            // Assigning an empty list first keeps the property non-null when the input is null.
            JobProfileSectionViewModels = new List<SectionViewModel>();
            if (jobProfileSections != null)
            {
                JobProfileSectionViewModels = jobProfileSections.Select(section => new SectionViewModel(section))
               .ToList();
            }

            HasJobProfileSections = JobProfileSectionViewModels.Any();
            ImageSource = HasJobProfileSections ? "job_profile_guy" : "job_profile_empty_guy";
            HeaderLabel = HasJobProfileSections ? AppResources.JobProfileNotEmptyHeaderLabel : AppResources.JobProfileEmptyHeaderLabel;
            // The accessible variant is built from the label already chosen above, so this line
            // has to follow the HeaderLabel assignment.
            HeaderLabelAccessible = AccessibleStringExtension.FormatAccessibleUrl(HeaderLabel);
            // The not-empty message is set whether or not any sections exist.
            JobProfileNotEmptyMessage = AppResources.JobProfileNotEmptyMessage;
            JobProfileNotEmptyMessageAccessible = AccessibleStringExtension.FormatAccessibleUrl(JobProfileNotEmptyMessage);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        /// <summary>
        /// The command is created on first access and then cached, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new ExclusiveCommand(async () =>
                                            {
                                                _tracker.CloseClicked();
                                                await NavigationService.GoBack(true);
                                            }));

        /// <summary>
        /// This command runs the same navigation as CloseCommand and differs only in the analytics
        /// event it records.
        /// </summary>
        public ICommand ValidateCommand => _validateCommand ?? (_validateCommand = new ExclusiveCommand(async () =>
                                            {
                                                _tracker.ValidateClicked();
                                                await NavigationService.GoBack(true);
                                            }));
    }
}
