using System;
namespace NormeZo.Application.LifeCycle
{
	/// <summary>
	/// Extend IApplicationLifeCycle with values.
	/// </summary>
	public interface IBareApplicationLifeCycle: IApplicationLifeCycle
	{
		/// <summary>
		/// Always equal to LastStartDate in XFApplicationLifeCycleService, since both read one
		/// field.
		/// </summary>
		DateTime LastResumeDate { get; }
		DateTime LastStartDate { get; }
		/// <summary>
		/// Stays default(DateTime) until the first sleep.
		/// </summary>
		DateTime LastSleepDate{ get; }
	}
}
