namespace SeldeTo.Core.ActionsManager
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Shows a blocking loading screen with a title while work runs. BeginModalAction and
    /// EndModalAction are meant to be called as a pair around the action, and the Execute methods
    /// wrap a task the same way.
    /// </summary>
    public interface IModalActionsManager
    {
        /// <summary>
        /// Permet d'exécuter une action avec fond d'écran tout en étant bloquant (indiquez si vous le souhaitez le texte à
        /// afficher en attendant que la tâche se termine
        /// </summary>
        /// <param name="action"></param>
        /// <param name="loadingTitle"></param>
        /// <returns></returns>
        Task<T> ExecuteModalAction<T>(Func<Task<T>> action, string loadingTitle);

        /// <summary>
        /// Permet d'exécuter une action avec fond d'écran tout en étant bloquant (indiquez si vous le souhaitez le texte à
        /// afficher en attendant que la tâche se termine
        /// </summary>
        /// <param name="action"></param>
        /// <param name="loadingTitle"></param>
        /// <returns></returns>
        Task ExecuteModalAction(Func<Task> action, string loadingTitle);

        /// <summary>
        /// Permet d'indiquer que l'on souhaite afficher le fond de l'application
        /// avec une action bloquante
        /// </summary>
        /// <param name="title">Title.</param>
        /// <param name="priority">Priority.</param>
        void BeginModalAction(string title, ModalActionManagerPriority priority = ModalActionManagerPriority.NORMAL);

        /// <summary>
        /// Permet d'indiquer que l'on a terminé l'action qui avait été commencée avec
        /// la méthode BeginModalAction. Exemple d'utilisation des méthodes begin/end :
        /// 
        /// modalActionManager.BeginModalAction("Titre", ModalActionManagerPriority.NORMAL);
        /// actionModale.Faire();
        /// modalActionManager.EndModalAction();
        /// </summary>
        void EndModalAction();

        /// <summary>
        /// Permet de publier le modal view de l'application
        /// </summary>
        void EnableModalView();

        /// <summary>
        /// Permet de cacher le modal view de l'application
        /// </summary>
        void DisableModalView();

        /// <summary>
        /// Méthode permettant de connaitre l'état courant du modal view
        /// </summary>
        /// <returns><c>true</c>, if modal view enabled was ised, <c>false</c> otherwise.</returns>
        bool IsModalViewEnabled();

        /// <summary>
        /// Shows a help message whose only button, labelled with buttonText, opens the
        /// application's settings on the device.
        /// </summary>
        Task DisplayHelpScreenWithNativeSettingsButton(string message, string buttonText);

        /// <summary>
        /// Shows a help message whose only button leads back to the main menu.
        /// </summary>
        Task DisplayHelpScreenWithMainMenuButton(string message);
    }

    /// <summary>
    /// Représente les priorités des actions modales publiées dans l'application.
    /// </summary>
    public enum ModalActionManagerPriority
    {
        /// <summary>
        /// Declared in rising order, so the underlying values are LOW 0, NORMAL 1 and HIGH 2.
        /// BeginModalAction uses NORMAL when no priority is given.
        /// </summary>
        LOW,
        NORMAL,
        HIGH,
    }
}
