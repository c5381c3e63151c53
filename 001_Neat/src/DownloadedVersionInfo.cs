/*
 * Passed to the update-check callback; by default error is false and every reference field is
 * null.
 */
using System;

namespace Neat
{
	public struct DownloadedVersionInfo
	{
		public bool error;

		public Version latestVersion;

		public string installerUrl;

		public string homeUrl;

		public string description;

		public string versionDate;

		public string installerfilename;
	}
}
