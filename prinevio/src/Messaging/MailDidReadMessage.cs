using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
	/// <summary>
	/// Declaration of "Mail was read" Message
	/// </summary>
	public class MailDidReadMessage : NotificationMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="id">Mail id</param>
		public MailDidReadMessage(object sender, string id) : base(sender, id)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">Mail id</param>
		public MailDidReadMessage(string id) : base(id)
		{
		}
	}
}
