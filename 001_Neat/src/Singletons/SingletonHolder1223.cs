namespace Singletons
{
    /// <summary>
    /// Opens a URL in the browser without holding up the form (FormMain.AsyncOpenURL).
    /// </summary>
    internal static class SingletonHolder1223
    {
        public static void Show(string url, System.Windows.Forms.Form owner)
        {
            Neat.FormMain.AsyncOpenURL(url, owner);
        }
    }
}
