/*
 * Holds the codes that identify an upload document type choice (context, situation, document type)
 * plus an optional document id. Instances come from the constructor or the three static factories,
 * and the private setters keep the values fixed once built.
 */
namespace prinevio.Sources.Domains.Upload
{
    public sealed class UploadDocumentTypeSelection
    {
        public UploadDocumentTypeSelection(string contextCode = null, string situationCode = null, string docTypeCode = null, string docId = null)
        {
            ContextCode = contextCode;
            SituationCode = situationCode;
            DocumentTypeCode = docTypeCode;
            DocumentId = docId;
        }

        public string ContextCode { get; private set; }
        public string SituationCode { get; private set; }
        public string DocumentTypeCode { get; private set; }
        public string DocumentId { get; private set; }

        /// <summary>
        /// Copies the codes from the given type and from its Context and Situation, so a null
        /// docType, Context or Situation throws NullReferenceException.
        /// </summary>
        public static UploadDocumentTypeSelection From(UploadDocumentType docType, string docId = null)
        {
            return new UploadDocumentTypeSelection
            {
                ContextCode = docType.Context.Code,
                SituationCode = docType.Situation.Code,
                DocumentTypeCode = docType.Code,
                DocumentId = docId
            };
        }

        /// <summary>
        /// Only the context is filled in; situation, document type and id stay null.
        /// </summary>
        public static UploadDocumentTypeSelection WithContext(string contextCode)
        {
            return new UploadDocumentTypeSelection
            {
                ContextCode = contextCode
            };
        }

        /// <summary>
        /// All four values are null.
        /// </summary>
        public static UploadDocumentTypeSelection Empty()
        {
            return new UploadDocumentTypeSelection();
        }
    }
}
