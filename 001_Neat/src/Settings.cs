namespace Neat
{
    /// <summary>
    /// Run-time switches; theDebug lets the start go on when iTunes cannot be reached.
    /// </summary>
    public static class Settings
    {
        public static bool theDebug = false;
    }
}
