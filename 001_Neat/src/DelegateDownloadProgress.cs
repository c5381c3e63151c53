/*
 * Progress callback carrying a double progress value, a current position and a content length.
 */
namespace Neat
{
	public delegate void DelegateDownloadProgress(double prog, int pos, int contentLength);
}
