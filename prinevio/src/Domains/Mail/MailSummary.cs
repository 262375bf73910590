/*
 * Plain data holder for one mail document, with code and label pairs, a size, and four timestamps;
 * it has no logic.
 */
using System;

namespace prinevio.Sources.Domains.Mail
{
	public class MailSummary
	{
		public string IdDocument { get; set; }

		public string ModelCode { get; set; }

		public string ModelLabel { get; set; }

		public long Size { get; set; }

		public string DiffusionChannelCode { get; set; }

		public string DiffusionChannelLabel { get; set; }

		/// <summary>
		/// Each date is a non-nullable DateTime, so an unset one reads as DateTime.MinValue.
		/// </summary>
		public DateTime DiffusionDate { get; set; }

		public DateTime SentDate { get; set; }

		public DateTime ArchiveDate { get; set; }

		public DateTime ReadDate { get; set; }
	}
}
