/*
 * Bit flags that choose which services CrossDeviceModule registers, including group values that
 * combine related flags.
 */
using System;
namespace NormeZo.CrossDevice.Autofac
{
    [Flags]
    public enum CrossDeviceModuleConfiguration
    {
        None = 0,

        /// <summary>
        /// Bit 0 is unused, so the flags run from 2 to 1024 and All equals 2046.
        /// </summary>
        AppInfo = 1 << 1,
        DeviceInfo = 1 << 2,
        DisplayInfo = 1 << 3,
        DeviceIdentifier = 1 << 4,

        Infos = AppInfo | DeviceInfo | DisplayInfo | DeviceIdentifier,

        Device = 1 << 5,

        DeviceSettings = 1 << 6,

        Map = 1 << 7,

        MailComposer = 1 << 8,
        TextMessageComposer = 1 << 9,

        Composers = MailComposer | TextMessageComposer,

        StatusBar = 1 << 10,

        Others = Device | DeviceSettings | Map | StatusBar,

        All = Infos | Others | Composers,
    }
}
