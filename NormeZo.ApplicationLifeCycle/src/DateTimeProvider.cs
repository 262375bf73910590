/*
 * Supplies the current UTC time through a process-wide default that can be replaced, so timing
 * code reads the clock through an interface.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	internal interface IDateTimeProvider
	{
		DateTime UtcNow { get; }
	}

	internal class DateTimeProvider : IDateTimeProvider
	{
		private static readonly object _instanceLock = new object();
		private static IDateTimeProvider _defaultInstance;

		public DateTime UtcNow
		{
			get
			{
				return DateTime.UtcNow;
			}
		}

		public static IDateTimeProvider Default
		{
			get
			{
				if(_defaultInstance == null)
				{
					lock(_instanceLock)
					{
						if(_defaultInstance == null)
						{
							_defaultInstance = new DateTimeProvider();
						}
					}
				}
				return _defaultInstance;
			}
			// An assignment takes effect only while no default exists yet. That includes a default
			// already created by an earlier read of Default.
			set
			{
				if(_defaultInstance == null)
				{
					lock(_instanceLock)
					{
						if(_defaultInstance == null)
						{
							_defaultInstance = value;
						}
						else
						{
							throw new InvalidOperationException("Can't set Default DateTimeProvider twice");
						}
					}
				}
				
			}
		}
	}
}
