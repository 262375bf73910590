/*
 * Trims a string in place, turning null into "".
 */
namespace prinevio.Sources.Services.Database.Request
{
	public static class RequestUtils
	{
		public static void NormalizeValue(ref string v)
		{
			if (v != null)
				v = v.Trim();
			else
				v = "";
		}
	}
}
