namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Marks a view that lists rows.
    /// </summary>
    public interface IListView
    {
    }
}
