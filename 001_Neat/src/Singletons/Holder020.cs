namespace Singletons
{
    /// <summary>
    /// The three values joined into one text.
    /// </summary>
    internal static class Holder020
    {
        internal static string Invoke(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }
    }
}
