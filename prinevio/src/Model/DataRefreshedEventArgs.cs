/*
 * Event data for a refresh that carries a single flag, fixed at construction, saying whether the
 * refresh succeeded.
 */
using System;

namespace prinevio.Sources.Model
{
    public class DataRefreshedEventArgs : EventArgs
    {
        public DataRefreshedEventArgs(bool successfullyRefreshed)
        {
            SuccessfullyRefreshed = successfullyRefreshed;
        }

        public bool SuccessfullyRefreshed { get; }
    }
}
