/*
 * Both members are void and named IfNeeded, so the need check belongs to implementers.
 */
namespace prinevio.Sources.Model.JobProfile
{
	public interface IJobProfileManager
	{
		void LoadJobProfileIfNeeded();
		void DisplayJobProfileScreenIfNeeded();
	}
}
