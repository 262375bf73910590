/*
 * Plugs the library's CrossPermissionsModule into the container with the app's popup texts. It
 * also registers the Forms popup service used for permission dialogs.
 */
using Autofac;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Autofac;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;
using NormeZo.Permissions.Utils;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class PermissionsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule(new CrossPermissionsModule()
            {
                PermissionConfig = new PermissionConfig()
            });

            builder.RegisterType<DevicePermissionsDisplayFormsPopupService>()
                .As<IDevicePermissionsDisplayPopupService>()
                .SingleInstance();
        }


        /// <summary>
        /// The nested class is private, so only this module can create it. Its popup configs are
        /// set in the constructor and can't be replaced from outside because their setters are
        /// private.
        /// </summary>
        class PermissionConfig : IPermissionConfig
        {
            public PermissionConfig()
            {
                ExplainPopupConfig = new ExplainPopupConfig("", "");
                // The not-allowed popup text comes from AppResources: the message, the title, and
                // the buttons for going or not going to system settings.
                NotAllowedPopupConfig = new NotAllowedPopupConfig(AppResources.PopupPermissionNotAllowedMessage,
                          AppResources.PopupPermissionNotAllowedTitle,
                          AppResources.PopupGotoSystemParametersButton,
                          AppResources.PopupDontGotoSystemParametersButton);
            }
            public ExplainPopupConfig ExplainPopupConfig { get; private set; }
            public NotAllowedPopupConfig NotAllowedPopupConfig { get; private set; }
        }


    }
}
