/*
 * Factory that returns a new, separate PclTimer on every Create call.
 */
namespace NormeZo.Time.Timer
{
	public class PclTimerFactory : ITimerFactory
	{
		public ITimer Create()
		{
			return new PclTimer();
		}
	}
}
