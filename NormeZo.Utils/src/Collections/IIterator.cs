namespace NormeZo.Utils.Collections
{
    /// <summary>
    /// An object that exposes iterated access to a collection.
    /// This was previously created as a .NET 3.5 equivalent: most users should not have a need for this any longer.
    /// </summary>
    public interface IIterator
    {
        /// <summary>
        /// Gets a value indicating whether there is one more item to iterate.
        /// </summary>
        /// <value><c>true</c> if there is an item to iterate; otherwise, <c>false</c>.</value>
        bool HasNext();

        /// <summary>
        /// Gets the next item in the collection.  If no items are avalible, returns null.
        /// </summary>
        /// <returns>The next.</returns>
        object Next();
    }

    /// <summary>
    /// An object that exposes iterated access to a collection. Would make much more sense as an .NET object.
    /// This was previously created as a .NET 3.5 equivalent: most users should not have a need for this any longer.
    /// </summary>
    public interface IIterator<out T> : IIterator
    {
        /// <summary>
        /// Gets the next item in the collection.  If no items are avalible, returns null.
        /// </summary>
        /// <returns>The next item.</returns>
        new T Next();
    }
}
