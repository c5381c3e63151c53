/*
 * Metadata states grouped by high byte, e.g. Failed_Lookup 0x302 sits in the 0x3xx failure group.
 */
namespace Neat
{
	public enum MetaDataStatus
	{
		None = 0,

		Waiting = 0x100,
		InProgress = 0x200,
		InProgress_Fetching = 0x201,

		Failed = 0x300,
		Failed_MissingFile = 0x301,
		Failed_Lookup = 0x302,
		Failed_NoData = 0x303,

		Success = 0x400,
		Cancelled = 0x500,
		Accepted = 0x600,
		Rejected = 0x700
	}
}
