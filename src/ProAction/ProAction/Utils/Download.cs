/*
 * Deletes a fixed-name marker file from the temporary folder.
 */
using System.IO;

namespace Calbelia.Pen.Utils
{
	public class Download
	{
		public static void KillDownloadWitness()
		{
			File.Delete(Path.Combine(Path.GetTempPath(), "Calbelia.Pen.Download"));
		}
	}
}
