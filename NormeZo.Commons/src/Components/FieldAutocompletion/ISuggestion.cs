namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// A suggestion of an autocompletion field; Text goes into the field when it is picked.
    /// </summary>
    public interface ISuggestion
    {
        string Text { get; }
    }
}
