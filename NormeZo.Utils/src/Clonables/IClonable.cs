/*
 * Declares a single Clone method that returns a value of T.
 */
namespace NormeZo.Utils.Clonables
{
	public interface IClonable<out T>
	{
		T Clone();
	}
}
