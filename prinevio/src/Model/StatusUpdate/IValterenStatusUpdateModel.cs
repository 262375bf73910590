namespace prinevio.Sources.Model.StatusUpdate
{
    /// <summary>
    /// The status update model working with the Valteren services.
    /// </summary>
    public interface IValterenStatusUpdateModel : IStatusUpdateModel
    {
    }
}
