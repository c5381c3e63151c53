/*
 * Delegate that scores two strings against each other as a float.
 */
namespace Neat
{
	public delegate float Similarity(string s1, string s2);
}
