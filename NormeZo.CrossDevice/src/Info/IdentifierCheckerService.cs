/*
 * Defines a flags enum of device kinds and an interface that tests the device against a set of
 * those flags.
 */
using System;

namespace NormeZo.CrossDevice.Info
{
    [Flags]
    public enum DeviceNameIdentifier
    {
        None = 0,
        Unknown = 1 << 0,
        IPad = 1 << 1,
        IPod = 1 << 2,
        Iphone4 = 1 << 3,
        Iphone4S = 1 << 4,
        Iphone5 = 1 << 5,
        Iphone5c = 1 << 6,
        Iphone6 = 1 << 7,
        Iphone6Plus = 1 << 8,
        Iphone6S = 1 << 9,

        /// <summary>
        /// These are composite masks built by adding distinct bits: Iphone4_all is 8 + 16 = 24, so
        /// it covers both iPhone 4 entries.
        /// </summary>
        Iphone4_all = Iphone4 + Iphone4S,
        Iphone6_all = Iphone6 + Iphone6Plus + Iphone6S,

        AndroidPhone = 1 << 10,
        AndroidTablet = 1 << 11,
    }

    public interface IDeviceIdentifierCheckerService
    {
        bool IsDeviceCheckNameIdentifier(DeviceNameIdentifier checkNameIdentifier);
    }
}
