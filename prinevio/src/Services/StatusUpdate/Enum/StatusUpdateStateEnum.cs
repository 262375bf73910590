using System;

namespace prinevio.Sources.Services.StatusUpdate.Enum
{
    public enum StatusUpdateStateEnum
    {

        /// <summary>
        /// UNKNOW is -1, so that it sits apart from the real states, which start at 0.
        /// </summary>
        UNKNOW = -1,

        /// <summary>
        /// open, allowed to update but nothing has been declared yet
        /// </summary>
        OPEN = 0,

        /// <summary>
        /// allowed to update but declaration already done
        /// </summary>
        UPDATE = 1,

        /// <summary>
        /// declaration handled but not finalized => treatment (pending)
        /// </summary>
        PROCESS = 2,

        /// <summary>
        /// Declaration finalized.
        /// </summary>
        DONE = 3,

        /// <summary>
        /// Declaring is closed for the period.
        /// </summary>
        CLOSE = 4,

        /// <summary>
        /// Declaring is not possible for this user.
        /// </summary>
        IMPOSSIBLE = 5
    }
}
