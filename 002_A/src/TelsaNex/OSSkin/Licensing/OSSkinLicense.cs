/*
 * Holds a license key string and can build one from the first entry of a .resources stream
 * embedded in the calling assembly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;

namespace TelsaNex.OSSkin.Licensing
{
    [Serializable]
    public class OSSkinLicense
    {
        /// <summary>
        /// Backing field for SavedKey, hidden from debugger views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _savedKey;

        public OSSkinLicense() { }

        [DebuggerHidden]
        public OSSkinLicense(string name)
        {
            this._savedKey = name;
        }

        [DebuggerHidden]
        public string SavedKey
        {
            get
            {
                return this._savedKey;
            }
            set
            {
                this._savedKey = value;
            }
        }

        /// <summary>
        /// Looks the named resource up in the assembly that called this method and reads only its
        /// first entry; a missing resource, a non-string first value or any exception yields null
        /// instead of an error.
        /// </summary>
        [DebuggerHidden]
        public static OSSkinLicense FromResource(IComponent component, string name)
        {
            OSSkinLicense result = null;

            try
            {
                using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(name))
                {
                    if (stream != null)
                    {
                        using (ResourceReader resourceReader = new ResourceReader(stream))
                        {
                            IDictionaryEnumerator enumerator = resourceReader.GetEnumerator();
                            enumerator.MoveNext();
                            if (enumerator.Value is string)
                            {
                                result = new OSSkinLicense((string)enumerator.Value);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

    }
}
