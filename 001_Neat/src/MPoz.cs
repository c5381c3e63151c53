namespace Neat
{
    /// <summary>
    /// Takes tags of DJ pools and promo sources out of titles.
    /// </summary>
    public static class MPoz
    {
        /// <summary>
        /// Removes every occurrence of each given text from the string, in the order given and
        /// matching case exactly. A null string becomes empty.
        /// </summary>
        public static void filterString(ref string text, params string[] unwanted)
        {
            if (text == null)
            {
                text = string.Empty;
            }
            foreach (string part in unwanted)
            {
                if (!string.IsNullOrEmpty(part))
                {
                    text = text.Replace(part, string.Empty);
                }
            }
        }
    }
}
