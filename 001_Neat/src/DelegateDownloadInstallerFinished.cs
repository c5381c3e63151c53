/*
 * Callback invoked with the installer download result: an error flag and a path.
 */
namespace Neat
{
	public delegate void DelegateDownloadInstallerFinished(DownloadInstallerInfo info);
}
