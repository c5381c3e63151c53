/*
 * Fresh-fetch states start at 10, so a default value of 0 matches no member.
 */
namespace Neat
{
	public enum FreshlyFetchedArtworkStatus
	{
		NotFreshlyFetched = 10,
		FreshlyFetched_Done = 20,
		FreshlyFetched_FailedLookup = 30
	}
}
