namespace prinevio.Sources.Model.StatusUpdate
{
    /// <summary>
    /// The status update model working with the Brasabex services.
    /// </summary>
    public interface IBrasabexStatusUpdateModel : IStatusUpdateModel
    {
    }
}
