using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using Neat;
namespace Singletons {
	/// <summary>
	/// Runs as a DoWork handler and holds ThumbnailLoader.SharedLock for the whole album, so it and
	/// any ThumbnailLoader never run their image work at the same time.
	/// </summary>
	internal class AlbumArtWorker : BackgroundWorker {
		public Album Album;
		public string Caption;
		public Image CoverArt;
		public string MediaFolder;
		/// <summary>
		/// The three lists grow in step, one entry per song in album order, so index i in each
		/// belongs to the same song.
		/// </summary>
		public List < Image > Thumbnails = new List < Image > ();
		public List < COMStatus > PrimaryStatuses = new List < COMStatus > ();
		public List < COMStatus > SecondaryStatuses = new List < COMStatus > ();
		public void BuildAlbumThumbnails ( object sender , DoWorkEventArgs e ) {
			object lockObject = ThumbnailLoader . SharedLock ;
			Monitor.Enter ( lockObject );
			try {
				int index  = 1 ;
				foreach ( ITunesSong song  in Album . SongsInAlbum ) {
					// Cancellation is checked before each song; on cancel the lists keep only the
					// songs already done and e.Result stays unset.
					if ( CancellationPending ) {
						e . Cancel = true ;
						return ; }
					string message  = string . Concat ( new object [] { index  , StringTable . ReadString ( 17473 ) , Album . SongsInAlbum . Count , StringTable . ReadString ( 17490 ) , SongTitle . Call ( song ) } ) ;
					// The division happens in double before the cast truncates it: song 3 of 12
					// gives 3/12*100 = 25, and the last song gives 100.
					ReportProgress ( ( int ) ( ( ( double ) index  ) / ( ( ( double ) Album . SongsInAlbum . Count ) ) * 100 ) , message  );
					WriteTrackArtwork . Call ( song  , MediaFolder , out COMStatus primaryStatus, out Image thumbnail, out COMStatus secondaryStatus );
					PrimaryStatuses . Add ( primaryStatus );
					Thumbnails . Add ( thumbnail );
					SecondaryStatuses . Add ( secondaryStatus );
					index ++; }
				// The cover is scaled to fit a 160 by 160 box, and the scaled copy becomes the
				// worker's result.
				Size size  = FitImageSize . Invoke ( CoverArt . Width , CoverArt . Height , 160 , 160 );
				Image result  = ScaleImage . Invoke ( CoverArt , size . Width , size . Height , StringTable . ReadString ( 17545 ) , false ) ;
				e . Result = result ; }
			catch ( Exception ) {
				}
			finally {
				Monitor.Exit ( lockObject ); } } }
	internal class ThumbnailLoader : BackgroundWorker {
		public object SyncRoot;
		public string FilePath;
		public int ThumbWidth;
		public int ThumbHeight;
		public Image Thumbnail;
		public Size ThumbnailSize;
		public static object SharedLock = new object ( ) ;
		/// <summary>
		/// Cancellation is checked before waiting for the shared lock, again once it is held, and
		/// after loading.
		/// </summary>
		public void LoadThumbnail ( object sender , DoWorkEventArgs e ) {
			if ( CancellationPending ) {
				e . Cancel = true ;
				return ; }
			object lockObject = SharedLock ;
			Monitor.Enter ( lockObject );
			try {
				if ( CancellationPending ) {
					e . Cancel = true ;
					return ; }
				try {
					// These share flags let others keep writing or deleting the file while it is
					// read.
					Stream stream  = new FileStream ( FilePath , FileMode . Open , FileAccess . Read , FileShare . Read | FileShare . Write | FileShare . Delete );
					Image image  = Image . FromStream ( stream  , false , false );
					Size size  = FitImageSize . Invoke ( image . Width , image . Height , ThumbWidth , ThumbHeight );
					Image thumbnail  = ScaleImage . Invoke ( image  , size . Width , size . Height , StringTable . ReadString ( 17545 ) , false ) ;
					stream . Close ( ) ;
					// This records the source image's own dimensions, not the scaled thumbnail's.
					ThumbnailSize = new Size ( image . Width , image . Height );
					Thumbnail = thumbnail ; }
				catch ( Exception ) {
					// If opening, decoding or scaling fails, Thumbnail is set to the no-art
					// placeholder instead.
					Thumbnail = NoArtImage . Invoke ( ) ; }
				if ( CancellationPending ) {
					e . Cancel = true ;
					return ; } }
			finally {
				Monitor.Exit ( lockObject ); } } }
}
