/*
 * Callback given downloaded version details, returning a bool to its invoker.
 */
namespace Neat
{
	public delegate bool DelegateCheckForUpdateFinished(DownloadedVersionInfo versionInfo);
}
