/*
 * Artwork-fetch states grouped by high byte: 0x1xx waiting, 0x2xx in progress, 0x3xx finished,
 * 0x4xx not found.
 */
namespace Neat
{
	public enum ArtworkStatus
	{
		Undefined = 0,

		Waiting = 0x100,
		InProgress_Fetching = 0x200,
		InProgress_Internet_Error_DuringFetch = 0x201,
		InProgress_ArtworkAdded = 0x202,
		Finished_Done = 0x300,
		Finished_Cancelled = 0x301,
		Finished_Failed = 0x302,
		NotFound = 0x400
	}
}
