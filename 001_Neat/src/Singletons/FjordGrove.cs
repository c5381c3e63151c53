namespace Singletons
{
    /// <summary>
    /// The number as text.
    /// </summary>
    internal static class FjordGrove
    {
        internal static string Invoke(ref int value)
        {
            return value.ToString();
        }
    }
}
