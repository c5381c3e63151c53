// Stand-in for BrightIdeasSoftware.OLVColumn and its delegates (ObjectListView library): a
// ColumnHeader that knows how to read a cell's value and image from the row's model object.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Returns the value shown in a cell for the given model.</summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>Returns a cell's image: a key or an index into the list's SmallImageList (-1 for none), or an Image.</summary>
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        private readonly Dictionary<Type, MemberInfo[]> paths = new Dictionary<Type, MemberInfo[]>();

        /// <summary>Name of the model's property or field (a dotted path reads through nested objects).</summary>
        public string AspectName { get; set; }

        public AspectGetterDelegate AspectGetter { get; set; }

        public ImageGetterDelegate ImageGetter { get; set; }

        /// <summary>Whether RebuildColumns puts this column into the list.</summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>The cell value: AspectGetter if set, else AspectName read by reflection, else null.</summary>
        public object GetValue(object model)
        {
            if (AspectGetter != null)
                return AspectGetter(model);
            if (string.IsNullOrEmpty(AspectName) || model == null)
                return null;
            MemberInfo[] path;
            if (!paths.TryGetValue(model.GetType(), out path))
                paths[model.GetType()] = path = ResolvePath(model.GetType(), AspectName);
            return ReadPath(model, path);
        }

        public string GetStringValue(object model)
        {
            object value = GetValue(model);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>Runs the ImageGetter; null when there is none.</summary>
        public object GetImage(object model)
        {
            return ImageGetter == null ? null : ImageGetter(model);
        }

        /// <summary>Members along a dotted path starting at the given type; null if one is missing.</summary>
        internal static MemberInfo[] ResolvePath(Type type, string aspectName)
        {
            string[] names = aspectName.Split('.');
            MemberInfo[] path = new MemberInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                PropertyInfo p = type.GetProperty(names[i], flags);
                FieldInfo f = p == null ? type.GetField(names[i], flags) : null;
                if (p == null && f == null)
                    return null;
                path[i] = (MemberInfo)p ?? f;
                type = p != null ? p.PropertyType : f.FieldType;
            }
            return path;
        }

        internal static object ReadPath(object model, MemberInfo[] path)
        {
            if (path == null)
                return null;
            foreach (MemberInfo m in path)
            {
                if (model == null)
                    return null;
                PropertyInfo p = m as PropertyInfo;
                model = p != null ? p.GetValue(model, null) : ((FieldInfo)m).GetValue(model);
            }
            return model;
        }
    }
}
