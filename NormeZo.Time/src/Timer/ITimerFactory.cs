/*
 * Creates timers, so callers get a fresh ITimer without naming its class.
 */
namespace NormeZo.Time.Timer
{
	public interface ITimerFactory
	{
		ITimer Create();
	}
}
