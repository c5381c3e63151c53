// Stand-in for BrightIdeasSoftware.TypedObjectListView<T> (ObjectListView library): a typed view
// of an ObjectListView whose models are all of type T.
using System.Collections.Generic;
using System.Reflection;

namespace BrightIdeasSoftware
{
    public class TypedObjectListView<T> where T : class
    {
        private readonly ObjectListView olv;

        public TypedObjectListView(ObjectListView olv)
        {
            this.olv = olv;
        }

        public T SelectedObject
        {
            get { return (T)olv.SelectedObject; }
        }

        public IList<T> SelectedObjects
        {
            get
            {
                List<T> list = new List<T>();
                foreach (object o in olv.SelectedObjects)
                    list.Add((T)o);
                return list;
            }
        }

        /// <summary>
        /// Gives every column that has an AspectName but no AspectGetter a getter that reads that
        /// member path of T. Names T does not have are left to the column's run-time lookup.
        /// </summary>
        public void GenerateAspectGetters()
        {
            foreach (OLVColumn column in olv.AllColumns)
            {
                if (column.AspectGetter != null || string.IsNullOrEmpty(column.AspectName))
                    continue;
                MemberInfo[] path = OLVColumn.ResolvePath(typeof(T), column.AspectName);
                if (path != null)
                    column.AspectGetter = model => OLVColumn.ReadPath(model, path);
            }
        }
    }
}
