/*
 * Groups a primary PC with optional child PCs and disposes of all of them together. Both
 * constructors point the primary's ZE at the primary itself, and the second points each child's ZE
 * at the primary. Dispose disposes the primary, then each non-null child, and clears the
 * references.
 */
using System;
using TelsaNex.OSSkin;

namespace A
{
    internal sealed class CC : IDisposable
    {
        private PC primary = null;
        private PC[] children = null;

        private bool disposed = false;

        public CC(PC primary)
        {
            this.primary = primary;
            this.primary.ZE = primary;
        }

        public CC(PC primary, PC[] children)
        {
            this.primary = primary;
            this.primary.ZE = primary;

            this.children = children;
            // children must not be null, because its Length is read with no null check.
            for (int index = 0; index < this.children.Length; ++index)
            {
                this.children[index].ZE = this.primary;
            }
        }

        ~CC()
        {
            this.D(false);
        }

        public void Dispose()
        {
            this.D(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is false, as in the finalizer, nothing runs. The disposed flag makes any
        /// later call with true do nothing.
        /// </summary>
        internal void D(bool disposing)
        {
            if (disposing)
            {
                if (!this.disposed)
                {
                    this.E.Dispose();
                    if (this.children != null)
                    {
                        for (int index = 0; index < this.children.Length; ++index)
                        {
                            if (this.children[index] != null)
                            {
                                this.children[index].Dispose();
                                this.children[index] = null;
                            }
                        }
                    }
                    this.primary = null;
                    this.children = null;
                    this.disposed = true;
                }
            }
        }

        public PC E
        {
            get
            {
                return this.primary;
            }
        }

        public PC[] F
        {
            get
            {
                return this.children;
            }
        }
    }
}
