namespace NormeZo.Commons.Converters.ItemConverters
{
    /// <summary>
    /// Text shown for an item of a list, picker or segmented button.
    /// </summary>
    public interface IObjectToStringConverter
    {
        string Convert(object value);
    }
}
