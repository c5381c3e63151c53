namespace Neat
{
    /// <summary>
    /// Message box captions.
    /// </summary>
    public static class Messages
    {
        public const string BROWSE_MSG_TITLE = "Neat";
    }
}
