/*
 * Declares an asynchronous fetch of job profiles, returned as model data rather than a transfer
 * object.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.JobProfile.Data;

namespace prinevio.Sources.Services.JobProfile
{
    public interface IJobProfileService
    {
        Task<JobProfileData> GetJobProfiles();
    }
}
