// Stand-in for BrightIdeasSoftware.IModelFilter and TextMatchFilter (ObjectListView library):
// keeps the rows in which some shown column's text contains the search text.
using System;
using System.Collections.Generic;

namespace BrightIdeasSoftware
{
    /// <summary>Decides whether a model is shown when the list is filtered.</summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    public class TextMatchFilter : IModelFilter
    {
        public enum MatchKind
        {
            /// <summary>The text occurs anywhere in the cell, ignoring case.</summary>
            Text
        }

        private readonly ObjectListView listView;
        private readonly string text;

        public TextMatchFilter(ObjectListView olv, string text, MatchKind kind)
        {
            listView = olv;
            this.text = text ?? string.Empty;
        }

        public bool Filter(object modelObject)
        {
            foreach (OLVColumn column in listView.Columns)
                if (FindMatches(column.GetStringValue(modelObject)).Count > 0)
                    return true;
            return false;
        }

        /// <summary>Start positions of each non-overlapping occurrence of the text in s.</summary>
        internal List<int> FindMatches(string s)
        {
            List<int> starts = new List<int>();
            if (text.Length == 0 || s == null)
                return starts;
            const StringComparison ignoreCase = StringComparison.CurrentCultureIgnoreCase;
            for (int i = s.IndexOf(text, ignoreCase); i >= 0; i = s.IndexOf(text, i + text.Length, ignoreCase))
                starts.Add(i);
            return starts;
        }

        internal int TextLength
        {
            get { return text.Length; }
        }
    }
}
