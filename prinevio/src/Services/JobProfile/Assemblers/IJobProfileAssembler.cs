/*
 * Declares a one-way conversion from a job profile transfer object to job profile model data.
 */
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Services.JobProfile.Dto;

namespace prinevio.Sources.Services.JobProfile.Assemblers
{
    public interface IJobProfileAssembler
    {
        JobProfileData To(JobProfileDto source);
    }
}
