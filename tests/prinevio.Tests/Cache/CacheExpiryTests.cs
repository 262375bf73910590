/*
 * Checks expiry two ways. InMemoryCache runs on real time, with a sleep past a 100 ms entry
 * lifetime. AutoTimedCache runs on a clock the test moves, so its 5-minute lifetime is crossed
 * without waiting.
 */
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using NormeZo.Cache;
using NormeZo.Cache.Timed;
using Xunit;

namespace prinevio.Tests.Cache
{
	/// <summary>
	/// The services' caches (CacheModule's InMemoryCache, the Obvenex params' AutoTimedCache) serve a
	/// value only for its lifetime.
	/// </summary>
	public class CacheExpiryTests
	{
		[Fact]
		public void An_entry_is_gone_after_its_ttl_while_one_on_the_cache_ttl_stays()
		{
			var cache = new InMemoryCache(Duration.FromSeconds(60), maxCacheSize: 20);
			cache.Store("short", "a", Duration.FromMilliseconds(100));
			// Stored with no lifetime, so it takes the cache's own 60 seconds.
			cache.Store("long", "b");

			// 250 ms, more than twice the short lifetime, leaves room for timing jitter.
			Thread.Sleep(250);

			Assert.False(cache.Contains("short"));
			Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => cache.Retrieve<string>("short"));
			Assert.Equal("b", cache.Retrieve<string>("long"));
		}

		[Fact]
		public async Task AutoTimedCache_fetches_again_only_once_the_value_is_older_than_its_ttl()
		{
			var clock = new Clock { Now = Instant.FromUtc(2024, 1, 1, 10, 0) };
			var fetches = 0;
			var cache = new AutoTimedCache<int>(Duration.FromMinutes(5), clock, _ => Task.FromResult(++fetches));

			Assert.Equal(1, await cache.GetValueAsync());
			// At 4 minutes the value is still younger than 5, so there is no fetch. At 6 minutes
			// the second fetch returns 2.
			clock.Now += Duration.FromMinutes(4);
			Assert.Equal(1, await cache.GetValueAsync());
			clock.Now += Duration.FromMinutes(2);
			Assert.Equal(2, await cache.GetValueAsync());
		}

		/// <summary>
		/// An IClock whose time the test sets.
		/// </summary>
		class Clock : IClock
		{
			public Instant Now { get; set; }

			public Instant GetCurrentInstant() => Now;
		}
	}
}
