using NormeZo.Utils.Threading;

namespace NormeZo.Commons.Utils
{
    /// <summary>
    /// Runs the callback after millisec, again and again when autoreset, until Stop.
    /// </summary>
    public class ZaltevanTimer : Timer
    {
        public ZaltevanTimer(int millisec, System.Action callback, bool autoreset = false) : base(millisec, callback, autoreset)
        {
        }
    }
}
