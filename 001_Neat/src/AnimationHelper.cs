using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Timers;

namespace Neat
{
    /// <summary>
    /// Instances of this class manage the animation of images within list view cells.
    /// To be animated, the cell must contain an image, and that image index of that image
    /// must be one of the given ImageNames
    /// </summary>
    public class AnimationHelper
    {
        #region Private instance variables

        /// <summary>
        /// Column shown animating, or null. ListView is read through it, so it must be set before
        /// images are loaded or animation starts.
        /// </summary>
        OLVColumn _column;
        List<String> _imageNames = new List<string>();
        IsAnimatingDelegate _isAnimating;
        /// <summary>
        /// Frame index per model, from 1 up. Entries are added the first time an animating model's
        /// image is fetched and removed once it stops animating.
        /// </summary>
        Dictionary<Object, int> _customAnimationIndexes = new Dictionary<object, int>();
        System.Timers.Timer _timer;
        int _millisecondsBetweenAnimations = 75;

        #endregion

        #region Life and death

        /// <summary>
        /// Create a new animation helper for managing animations
        /// </summary>
        public AnimationHelper()
        {
        }

        #endregion

        #region Object properties

        /// <summary>
        /// Get or set the column whose images should be animated
        /// </summary>
        public OLVColumn Column
        {
            get
            {
                return this._column;
            }
            set
            {
                // Unhook the old column before replacing it, because ListView reads through
                // _column and would point at the new list afterwards.
                if (this._column != null)
                {
                    this._column.ImageGetter = null;
                    this.ListView.Disposed -= this.ListView_Disposed;
                }
                this._column = value;
                if (this._column != null)
                {
                    // Every cell in the column now gets its image from this helper, so ImageNames
                    // must be filled before the list draws.
                    this._column.ImageGetter = new ImageGetterDelegate(this.ImageGetter);
                    this.ListView.Disposed += this.ListView_Disposed;
                }
            }
        }

        /// <summary>
        /// Get or set the names of the images that make up the animation
        /// </summary>
        public List<String> ImageNames
        {
            get
            {
                return this._imageNames;
            }
            set
            {
                this._imageNames = value;
            }
        }

        /// <summary>
        /// Get or set the delegate that indicates whether the given
        /// object should be animated.
        /// </summary>
        public IsAnimatingDelegate IsAnimatingGetter
        {
            get
            {
                return this._isAnimating;
            }
            set
            {
                this._isAnimating = value;
            }
        }

        /// <summary>
        /// Get the ListView that shows this column
        /// </summary>
        public ObjectListView ListView
        {
            get
            {
                if (this.Column == null)
                    return null;
                return (ObjectListView)this.Column.ListView;
            }
        }

        /// <summary>
        /// Gets or sets how many milliseconds elapse between each changing of the animation image
        /// Effectively, this controls the frame rate of the animations.
        /// </summary>
        public int MillisecondsBetweenAnimations
        {
            get
            {
                return this._millisecondsBetweenAnimations;
            }
            set
            {
                this._millisecondsBetweenAnimations = value;
                // A running timer picks up the new interval at once.
                if (this._timer != null)
                {
                    this._timer.Interval = this._millisecondsBetweenAnimations;
                }
            }
        }
        #endregion

        #region Object building methods

        /// <summary>
        /// Set the animation image to be the given composite.
        /// The animation image is a grid of images, all of the same dimensions.
        /// Each stage of the animation will use a new sub-image in the animation image
        /// </summary>
        /// <param name="composite">The animation image</param>
        /// <param name="imageSize">The size of each individual ingredient image</param>
        /// <param name="maximumImages">The maximum number of images to use</param>
        public void SetCompositeAnimationImage(Bitmap composite, Size imageSize, int maximumImages)
        {
            this.ImageNames.Clear();
            // Integer division drops partial tiles: a 100 pixel wide composite of 16 pixel images
            // gives 6 per row.
            int imageCountPerRow = composite.Width / imageSize.Width;
            int imageCountPerColumn = composite.Height / imageSize.Height;
            // A fresh Guid keeps keys from clashing with images added by earlier calls, which stay
            // in SmallImageList.
            String imageName = String.Format("{0}.{1}", this.Column.Text, Guid.NewGuid());
            Rectangle imageArea = new Rectangle();
            imageArea.Size = imageSize;
            int imageCount = 0;
            // Frames are taken row by row, left to right, until maximumImages is reached.
            for (int y = 0; y < imageCountPerColumn && imageCount < maximumImages; y++)
            {
                imageArea.X = 0;
                for (int x = 0; x < imageCountPerRow; x++)
                {
                    String key = String.Format("{0}.{1}", imageName, imageCount);
                    this.ImageNames.Add(key);
                    // Needs the list to already have a SmallImageList.
                    this.ListView.SmallImageList.Images.Add(key, composite.Clone(imageArea, composite.PixelFormat));
                    imageCount++;
                    if (imageCount >= maximumImages)
                        break;
                    imageArea.X += imageSize.Width;
                }
                imageArea.Y += imageSize.Height;
            }
        }

        /// <summary>
        /// Start animating this column.
        /// </summary>
        public void Start()
        {
            // The timer is made once and reused, so Start after Stop resumes it.
            if (this._timer == null)
            {
                // This timer raises Elapsed on a thread pool thread, which is why OnAnimationTimer
                // marshals to the UI thread.
                this._timer = new System.Timers.Timer(this.MillisecondsBetweenAnimations);
                this._timer.Elapsed += new ElapsedEventHandler(this.OnAnimationTimer);
            }
            this._timer.Start();
        }

        /// <summary>
        /// Stop animating this column.
        /// </summary>
        public void Stop()
        {
            if (this._timer != null)
            {
                this._timer.Stop();
            }
        }

        #endregion

        #region Animation management

        /// <summary>
        /// Registers an unseen model at frame 1. Frame 0 is the still image shown for models that
        /// are not animating.
        /// </summary>
        int GetAnimationIndex(Object obj)
        {
            if (!this._customAnimationIndexes.ContainsKey(obj))
                this._customAnimationIndexes[obj] = 1;
            return this._customAnimationIndexes[obj];
        }

        bool ShouldAnimateModel(Object modelObject)
        {
            if (this.IsAnimatingGetter == null)
                return false;
            return this.IsAnimatingGetter(modelObject);
        }

        #endregion

        #region Timer

        void OnAnimationTimer(Object sender, ElapsedEventArgs e)
        {
            if (this.ListView == null || this.ListView.IsDisposed)
                return;

            if (this.ListView.InvokeRequired)
            {
                try
                {
                    MethodInvoker mi = new MethodInvoker(this.DoAnimations);
                    // Checked again just before Invoke because the list can be disposed meanwhile.
                    // A disposal that still slips through stops the timer.
                    if (this.ListView == null || this.ListView.IsDisposed)
                        return;
                    this.ListView.Invoke(mi);
                }
                catch (ObjectDisposedException)
                {
                    this.Stop();
                }
            }
            else
                this.DoAnimations();
        }

        void DoAnimations()
        {
            if (this.ListView == null ||
                this.Column == null ||
                this.ListView.IsDisposed ||
                !this.Column.IsVisible ||
                this.ListView.View != View.Details)
                return;

            Rectangle animatedCellBounds = new Rectangle();

            List<Object> modelsToBeUnregistered = new List<object>();

            if (this.ListView == null || this.ListView.IsDisposed)
                return;

            try
            {
                int top = this.ListView.TopItemIndex;
                // Walks from the top visible row. Rows for which GetItem returns null are skipped.
                for (int i = top; i <= top + this.ListView.GetItemCount(); i++)
                {
                    OLVListItem olvi = this.ListView.GetItem(i);
                    if (olvi == null) continue;
                    Object x = olvi.RowObject;
                    // Only rows whose image was fetched while animating are registered here.
                    if (this._customAnimationIndexes.ContainsKey(olvi.RowObject))
                    {
                        OLVListSubItem subItem = (OLVListSubItem)olvi.SubItems[this.Column.Index];
                        // Bounds of all animated cells are merged so the list is invalidated once
                        // per tick.
                        if (animatedCellBounds.IsEmpty)
                            animatedCellBounds = subItem.Bounds;
                        else
                            animatedCellBounds = Rectangle.Union(animatedCellBounds, subItem.Bounds);
                        if (this.ShouldAnimateModel(x))
                        {
                            // Frames wrap back to 1, never 0. With 8 image names the index cycles
                            // 1 through 6.
                            int index = GetAnimationIndex(x) + 1;
                            if (index >= this.ImageNames.Count - 1)
                                index = 1;
                            this._customAnimationIndexes[x] = index;
                            // The frame still advances during cell editing, but the cell is not
                            // redrawn then.
                            if (!this.ListView.IsCellEditing)
                            {
                                subItem.ImageSelector = this._column.GetImage(x);
                                this.ListView.RefreshSubItem(olvi.Index, this.Column.Index, subItem, false);
                            }
                        }
                        else
                            modelsToBeUnregistered.Add(x);
                    }
                }
                // Dropping a model means it starts again from frame 1 when it next animates.
                foreach (Object x in modelsToBeUnregistered)
                    this._customAnimationIndexes.Remove(x);
                if (!animatedCellBounds.IsEmpty)
                    this.ListView.Invalidate(animatedCellBounds);
            }
            catch (Exception)
            {
                // ignore
            }
        }

        void ListView_Disposed(Object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// ImageNames must not be empty, or indexing throws. A model is registered for animation
        /// the first time this is called for it while it animates.
        /// </summary>
        object ImageGetter(object rowObject)
        {
            if (this.ShouldAnimateModel(rowObject))
                return this.ImageNames[this.GetAnimationIndex(rowObject)];
            return this.ImageNames[0];
        }
        #endregion
    }
}
