namespace NormeZo.Commons.Components.Scrollable
{
    /// <summary>
    /// Marks a view that scrolls its own content.
    /// </summary>
    public interface IScrollable
    {
    }
}
