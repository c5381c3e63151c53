namespace TelsaNex.OSSkin
{
    #region Using directives

    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    #endregion // Using directives

    /// <summary>
    /// Groups kernel32.dll and user32.dll native methods.
    /// </summary>
    internal sealed class JK {
        #region External methods on kernel32.dll
        /// <summary>
        /// Retrieves a module handle for the specified module. 
        /// The module must have been loaded by the calling process.
        /// </summary>
        /// <param name="lpModuleName">
        /// Pointer to a null-terminated string that contains the name of the module 
        /// (either a .dll or .exe file).
        /// </param>
        /// <returns>The handle of the module.</returns>
        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandleW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity()]
        public static extern IntPtr A(string lpModuleName);
        #endregion // External methods on kernel32.dll

        #region External methods on user32.dll

        /// <summary>
        /// Disables the window ghosting feature for the calling process.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "DisableProcessWindowsGhosting", ExactSpelling = true)]
        [SuppressUnmanagedCodeSecurity()]
        public static extern bool A();
        #endregion // External methods on user32.dll
    }
}
