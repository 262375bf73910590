using NodaTime;

namespace NormeZo.Cache
{
    /// <summary>
    /// One cached value with the instant it was stored and the rule deciding whether it is still
    /// valid.
    /// </summary>
    public interface ICacheEntry
    {
        Instant Creation { get; }

        bool IsValid(Instant now);

        TResult GetData<TResult>();
    }
}
