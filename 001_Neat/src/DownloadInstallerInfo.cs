/*
 * Installer download result; a default instance has error false and path null.
 */
namespace Neat
{
	public struct DownloadInstallerInfo
	{
		public bool error;

		public string path;
	}
}
