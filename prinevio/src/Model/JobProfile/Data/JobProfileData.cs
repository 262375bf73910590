/*
 * Holds whether the job profile is active and its sections; a null section list becomes empty, so
 * callers can iterate it without a null check.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.JobProfile.Data
{
    public class JobProfileData
    {
        public bool IsJobProfileActive { get; }
        public List<JobProfileSectionData> JobProfileSections { get; }

        public JobProfileData(bool isJobProfileActive, List<JobProfileSectionData> jobProfileSections)
        {
            IsJobProfileActive = isJobProfileActive;
            JobProfileSections = jobProfileSections ?? new List<JobProfileSectionData>();
        }
    }
}
