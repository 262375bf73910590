/*
 * Contract for the job profile page view model. Init fills it with the job profile sections. It
 * exposes whether any sections exist, an image source, and header and message texts that each have
 * an accessible variant.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.JobProfile.Data;

namespace prinevio.Sources.Pages.JobProfile
{
    public interface IJobProfileViewModel
    {
        bool HasJobProfileSections { get; }
        string ImageSource { get; }
        string HeaderLabel { get; }
        string HeaderLabelAccessible { get; }
        string JobProfileNotEmptyMessage { get; }
        string JobProfileNotEmptyMessageAccessible { get; }

        void Init(List<JobProfileSectionData> jobProfileSections);
    }
}
