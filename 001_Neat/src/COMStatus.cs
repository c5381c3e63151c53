/*
 * Possible outcomes of a COM call; None is zero, so it is the default value.
 */
namespace Neat
{
	public enum COMStatus
	{
		None,
		Success,
		GeneralException,
		ITunesBusyCOMException,
		BadFileFormatCOMException,
		Skipped
	}
}
