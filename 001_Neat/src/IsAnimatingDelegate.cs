/*
 * Predicate asked whether a given model object is animating; returns a bool.
 */
namespace Neat
{
	public delegate bool IsAnimatingDelegate(object model);
}
