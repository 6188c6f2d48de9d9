/*
 * Looks up localized strings in an embedded resource set named after the UI package, such as
 * Calbelia.Pen.Utils.ProAction.
 */
using System.Globalization;
using System.Resources;

namespace Calbelia.Pen.Utils
{
	public enum UIPackage { ProAction }

	public class LResManager
	{
		public static readonly CultureInfo InternalFormat = CultureInfo.InvariantCulture;

		public static string GetString(UIPackage package, string name)
		{
			return new ResourceManager("Calbelia.Pen.Utils." + package, typeof(LResManager).Assembly).GetString(name);
		}
	}
}
