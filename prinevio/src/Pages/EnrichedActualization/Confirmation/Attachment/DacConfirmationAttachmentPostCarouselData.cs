/*
 * Builds the second carousel slide, shown after the upload slide. It carries the user identifier
 * text, the attachments still to send, and a done command. IsUpload is false for this slide.
 */
using System.Collections.Generic;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
	public class DacConfirmationAttachmentPostCarouselData : DacConfirmationAttachmentCarouselData
	{
		//| Private attributes

		private readonly string _userId;

		//| Constructors

		public DacConfirmationAttachmentPostCarouselData(IEnrichedActualizationDeclaration declaration, string userId, ICommand doneCommand) : base(declaration)
		{
			_userId = userId;
			DoneCommand = doneCommand;
		}

		//| Public properties

		public string LoginInfoText => string.Format(AppResources.DacConfirmationAttachmentLoginInfoText, _userId);
		
		/// <summary>
		/// For screen readers this puts ", " between every character of the user id. Example: "123"
		/// becomes "12, 3" at i=2, then "1, 2, 3" at i=1. Working from the end keeps the earlier
		/// indices valid. The loop stops at i&gt;0, so nothing goes before the first character.
		/// </summary>
		public string LoginInfoAccessibilityText
		{
			get
			{
				string accessible = _userId;
				try
				{
					// A null or whitespace id is passed to the format string as is.
					if (!string.IsNullOrWhiteSpace(accessible))
					{
						for (var i = accessible.Length - 1; i > 0; i--)
						{
							accessible = accessible.Insert(i, ", ");
						}
					}
				}
				catch
				{
					// On any exception the raw id is used instead.
					accessible = _userId;
				}

				return string.Format(AppResources.DacConfirmationAttachmentLoginInfoAccessibilityText, accessible);
			}
		}

		/// <summary>
		/// Returns null when there is no declaration.
		/// </summary>
		public IEnumerable<DacToSendAttachmentData> ToSendAttachmentsData => Declaration?.ToSendAttachments;

		public ICommand DoneCommand { get; }

		public override bool IsUpload => false;
	}
}
