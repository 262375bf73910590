/*
 * Converts one section DTO into section data by passing its Title and Labels to the
 * JobProfileSectionData constructor.
 */
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Services.JobProfile.Dto;

namespace prinevio.Sources.Services.JobProfile.Assemblers
{
    public class JobProfileSectionAssembler : IJobProfileSectionAssembler
    {
        public JobProfileSectionData To(JobProfileSectionDto source)
        {
            return new JobProfileSectionData(source.Title, source.Labels);
        }
    }
}
