namespace NormeZo.Cache.Data
{
    /// <summary>
    /// Turns data into text and back, for stores that keep text.
    /// </summary>
    public interface IDataSerializer<T>
    {
        string Serialize(T data);

        T Deserialize(string data);
    }
}
