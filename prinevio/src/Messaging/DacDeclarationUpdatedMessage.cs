using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Message being delivered when a declaration has been updated
    /// </summary>
    public class DacDeclarationUpdatedMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DacDeclarationUpdatedMessage() { }
    }
}
