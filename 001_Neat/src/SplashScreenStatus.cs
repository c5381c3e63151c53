/*
 * Splash outcome; NotFinished is implicitly 0, the two finished outcomes are 0x100 and 0x200.
 */
namespace Neat
{
	public enum SplashScreenStatus
	{
		NotFinished,
		Finished_OpenMainForm = 0x100,
		
		Finished_DontOpenMainForm = 0x200,
	}
}
