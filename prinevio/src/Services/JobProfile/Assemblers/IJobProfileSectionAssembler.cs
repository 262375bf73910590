/*
 * Declares a one-way conversion from a job profile section transfer object to section model data.
 */
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Services.JobProfile.Dto;

namespace prinevio.Sources.Services.JobProfile.Assemblers
{
    public interface IJobProfileSectionAssembler
    {
        JobProfileSectionData To(JobProfileSectionDto source);
    }
}
