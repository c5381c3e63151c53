namespace Neat
{
    /// <summary>
    /// Identity the program sends with its web requests.
    /// </summary>
    public static class Engine
    {
        public const string USERAGENT = "Mozilla/5.0 (compatible; Neat)";
    }
}
