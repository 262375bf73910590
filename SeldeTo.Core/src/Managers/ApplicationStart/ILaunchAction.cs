/*
 * Startup action contract: Execute runs the action asynchronously, and PageStack exposes the page
 * stack tied to that action.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Managers.ApplicationStart.LaunchActions;
using Xamarin.Forms;

namespace SeldeTo.Core.Managers.ApplicationStart
{
    public interface ILaunchAction
    {
        /// <summary>
        /// Exécuter l'action.
        /// </summary>
        /// <returns></returns>
        Task Execute();

        PageStack PageStack { get; }
    }
}
