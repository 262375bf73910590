/*
 * Holds a cached value together with the instant it was created and its time-to-live, and judges
 * freshness against a current instant supplied by the caller. The generic subclass only casts the
 * stored object back to T when it is read.
 */
using NodaTime;
using Serilog;

namespace NormeZo.Cache
{
    public class CacheEntry<T> : CacheEntry
    {
        public CacheEntry(T data, Instant creation, Duration timeToLive): base(data, creation, timeToLive){}

        public T Data { get { return GetData<T>(); } }
    }

    public class CacheEntry : ICacheEntry {
        private readonly ILogger Logger = Log.ForContext<CacheEntry>();
        private object _data;
        public CacheEntry(object data, Instant creation, Duration timeToLive)
        {
            _data = data;
            Creation = creation;
            TTL = timeToLive;
        }

        public Instant Creation { get; private set; }

        public Duration TTL { get; private set; }

        /// <summary>
        /// Only the TTL changes and Creation stays fixed, so a new TTL is still measured from the
        /// original creation instant.
        /// </summary>
        public void Update(Duration timeToLive)
        {
            TTL = timeToLive;
        }

        public bool IsValid(Instant now)
        {
            var age = GetAge(now);
            Logger.Information("Data age : {0}, ttl : {1}", age, TTL);
            // A zero or negative TTL means the entry never expires. Otherwise the age must be
            // strictly below the TTL: with a 5 minute TTL, an age of 4 minutes is valid and an age
            // of exactly 5 minutes is not.
            return TTL.BclCompatibleTicks <= 0 || age < TTL;
        }

        public Duration GetAge(Instant now)
        {
            return now.Minus(Creation);
        }

        public TResult GetData<TResult>()
        {
            // A plain cast, so requesting a type that the stored object is not throws instead of
            // returning a default.
            return (TResult) _data;
        }
    }
}
