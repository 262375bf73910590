using System;

namespace prinevio.Sources.Model.Mail
{
    /// <summary>
    /// One letter of the list. A letter never read holds default(DateTime) as ReadDate.
    /// </summary>
    public class MailSummary
    {
        public string IdDocument { get; set; }

        public string ModelCode { get; set; }

        public string ModelLabel { get; set; }

        public long Size { get; set; }

        public string DiffusionChannelCode { get; set; }

        public string DiffusionChannelLabel { get; set; }

        public DateTime DiffusionDate { get; set; }

        public DateTime SentDate { get; set; }

        public DateTime ArchiveDate { get; set; }

        public DateTime ReadDate { get; set; }

        public bool IsRead => ReadDate != default(DateTime);
    }
}
