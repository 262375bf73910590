/*
 * Shows a short message with an optional mask, as chosen by MaskType.
 */
using System;
namespace NormeZo.Dialogs.Toast
{

    public interface IToastService
    {
        void Show(String message, int displayTime = 1, MaskType maskType = MaskType.None);
    }

    public enum MaskType
    {
        None = 0, Black = 1, Clear = 2
    }

}
