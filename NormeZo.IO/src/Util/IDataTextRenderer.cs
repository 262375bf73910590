/*
 * Anything that can produce its content as one string each time Render is called.
 */
namespace NormeZo.IO.Util
{
	public interface IDataTextRenderer {
		string Render ();
	}
}
