using System.Collections.Generic;

namespace Neat
{
    /// <summary>
    /// Small text helpers.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The items of a ';'-separated list, trimmed; empty items are left out.
        /// </summary>
        public static List<string> Split(string list)
        {
            List<string> items = new List<string>();
            if (list == null)
            {
                return items;
            }
            foreach (string item in list.Split(';'))
            {
                if (item.Trim().Length > 0)
                {
                    items.Add(item.Trim());
                }
            }
            return items;
        }
    }
}
