/*
 * Plain holder for a related event's id, type and label; it is not a nomenclature subclass.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadRelatedEvent
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }

        public UploadRelatedEvent()
        {
        }
    }
}
