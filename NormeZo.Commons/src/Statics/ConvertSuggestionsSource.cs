namespace NormeZo.Commons.Statics
{
    /// <summary>
    /// Text shown for one item of a suggestions source.
    /// </summary>
    public delegate string ConvertSuggestionsSource(object source);
}
