/*
 * Bit flags choosing which cross-device services the Autofac module registers, plus named groups
 * of them. The single flags run from 1 << 1 to 1 << 15, and each group is a union of those bits.
 */
using System;

using NormeZo.CrossDevice.WebView;
using NormeZo.CrossDevice.StatusBar;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Maps;
using NormeZo.CrossDevice.Settings;
using NormeZo.CrossDevice.Links;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice.Camera;
using NormeZo.CrossDevice.Fonts;

namespace NormeZo.CrossDevice.Autofac
{
    [Flags]
    public enum CrossDeviceModuleConfiguration
    {
        None = 0,
        /// <summary>
        /// Values start at bit 1, so AppInfo is 2 and the value 1 is not a named flag.
        /// </summary>
        AppInfo = 1 << 1,
        DeviceInfo = 1 << 2,
        DisplayInfo = 1 << 3,
        DeviceIdentifier = 1 << 4,
        Device = 1 << 5,
        DeviceSettings = 1 << 6,
        Map = 1 << 7,
        MailComposer = 1 << 8,
        TextMessageComposer = 1 << 9,
        StatusBar = 1 << 10,
        WebView = 1 << 11,
        Links = 1 << 12,
        ScreenArea = 1 << 13,
        CameraInfo = 1 << 14,
        Font = 1 << 15,
        Infos = AppInfo | DeviceInfo | DisplayInfo | DeviceIdentifier,
        Composers = MailComposer | TextMessageComposer,
        /// <summary>
        /// Infos, Composers and Others together cover the same fifteen bits as All.
        /// </summary>
        Others = Device | DeviceSettings | Map | StatusBar | WebView | Links | ScreenArea | CameraInfo | Font,
        /// <summary>
        /// Sum of bits 1 through 15, which is 65534.
        /// </summary>
        All = AppInfo | DeviceInfo | DisplayInfo | ScreenArea | DeviceIdentifier |
                Device | DeviceSettings | MailComposer | TextMessageComposer |
                Map | StatusBar | WebView | Links | CameraInfo | Font
    }
}
