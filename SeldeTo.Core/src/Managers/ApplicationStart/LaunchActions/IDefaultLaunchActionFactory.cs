/*
 * Factory contract whose single method returns the default launch action.
 */
namespace SeldeTo.Core.Managers.ApplicationStart.LaunchActions
{
    public interface IDefaultLaunchActionFactory
    {
        ILaunchAction CreateDefaultLaunchAction();
    }
}
