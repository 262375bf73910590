/*
 * Builds JobProfileData from a JobProfileDto. It keeps the active flag and converts each section
 * through JobProfileSectionAssembler.
 */
using System.Linq;
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Services.JobProfile.Dto;

namespace prinevio.Sources.Services.JobProfile.Assemblers
{
    public class JobProfileAssembler : IJobProfileAssembler
    {
        private readonly IJobProfileSectionAssembler _sectionAssembler;

        public JobProfileAssembler()
        {
            // The section assembler is created here rather than injected, so it cannot be replaced
            // from outside.
            _sectionAssembler  = new JobProfileSectionAssembler();
        }

        public JobProfileData To(JobProfileDto source)
        {
            bool isJobProfileActive = source.IsJobProfileActive;
            // If JobProfileSections is null, the null-conditional yields a null list, not an empty
            // one, and that null goes to JobProfileData.
            var jobProfileSectionsData = source.JobProfileSections?.Select(section =>
            {
                return _sectionAssembler.To(section);
            }).ToList();

            return new JobProfileData(isJobProfileActive, jobProfileSectionsData);
        }
    }
}
