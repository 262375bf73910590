/*
 * Stores the PIN code along with an unsigned count of failed attempts that can be incremented,
 * which returns a count, or reset; it also exposes a PinCodeSaved event.
 */
using System;
using prinevio.Sources.Model.PinCode;

namespace prinevio.Sources.Services.Auth.PinCode
{
    public interface IPinCodeStorageService
    {
        uint FailedAttempts { get; }

        event EventHandler PinCodeSaved;

        void Delete();

        bool IsCodeSet();

        Pincode Load();

        void Save(Pincode pincode);

        uint IncrementFailedAttempts();

        void ResetFailedAttempts();
    }
}
