/*
 * Handles the artwork side of the main form: resuming paused artwork fetches, passing fetch-status
 * events from the fetch manager on to the UI thread, and ranking artwork thumbnails for display.
 * HandleArtworkStatusChanged packs a status event's album, image paths and the album's fetcher
 * into an ArtworkFetchState and queues its ProcessArtwork through BeginInvoke. The two Arrange
 * methods parse each thumbnail's file name into a SortFilterItem and write an integer rank into
 * each item's Tag. An item's Tag holds -1 while it is still unranked, and every item has a rank by
 * the time the method returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Web;

using iTunesLib;


using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

using Manina.Windows.Forms;

using ProgressODoom;

namespace Neat
{
    public partial class FormMain : Form
    {
        private void OnResumeClicked(object sender, EventArgs e)
        {
            // ResumeFetching is called only when fetches are pending, but the focus, button and
            // status updates below run in every case.
            if (artWorkFetchManager.HasPendingFetches)
            {
                artWorkFetchManager.ResumeFetching();
            }

            albumListView.Select();
            // The resume button is enabled only while fetches are pending and the manager is
            // not empty.
            resumeButton.Enabled = artWorkFetchManager.HasPendingFetches && !artWorkFetchManager.IsEmpty;
            UpdateFetchStatus();
            // TabPages[1] requires the tab control to have at least two pages.
            StatusToolTip.Hide(mainTabControl.TabPages[1]);
        }

        /// <summary>
        /// Only gathers data here; all form work is deferred to ProcessArtwork, which BeginInvoke
        /// runs on the thread that owns the form's handle.
        /// </summary>
        void HandleArtworkStatusChanged(object artworkFetchManagerObj, ArtworkStatusEventArgs data)
        {
            ArtWorkFetchManager artworkFetchManager;
            ArtworkFetchState fetchState = new ArtworkFetchState();
            fetchState.Owner = this;

            // Queuing work onto a disposed form through BeginInvoke would throw, so the event is
            // dropped.
            if (this.IsDisposed)
            {
                return;
            }

            // An event without an album carries nothing to process.
            if (data.theAlbum == null)
            {
                return;
            }

            fetchState.Status = data.artFetchId;
            fetchState.Album = data.theAlbum;
            fetchState.ArtworkFiles = data.NewlyFetchedImagesPaths;

            artworkFetchManager = artworkFetchManagerObj as ArtWorkFetchManager;
            String theCurrentAlbumKey = albumKeyGenerator.getAlbumKeyFromAlbumString(artworkFetchManager.theCurrentAlbum(data.theAlbum));
            bool moreImagesToFetch = artworkFetchManager.HasPendingFetches;

            // The fetcher comes from the form's own artWorkFetchManager field, not from the
            // event's sender.
            fetchState.Fetcher = artWorkFetchManager.GetFetcherForAlbum(fetchState.Album);
            // Defaults to false, so an album with no fetcher is treated as disabled.
            fetchState.FetchEnabled = false;

            if (fetchState.Fetcher != null)
            {
                fetchState.FetchEnabled = fetchState.Fetcher.IsEnabled;
            }

            // BeginInvoke returns at once, and the fully filled fetchState is what ProcessArtwork
            // sees later.
            this.BeginInvoke(new MethodInvoker(fetchState.ProcessArtwork));
        }

        /// <summary>
        /// Ranks items by name-derived scores. The first high-score match comes first, then the
        /// first two large items in score order, then unranked keyword matches, then unranked
        /// alternate-keyword matches, then everything else in list order.
        /// </summary>
        private void ArrangeItemsByName(List<ImageListViewItem> lviColl)
        {
            List<SortFilterItem> ordering = new List<SortFilterItem>();

            int numItems = 0;
            int i = 0;

            foreach (ImageListViewItem item in lviColl)
            {
                // For example, "cover_front_2_5.jpg" splits into five parts, giving thumbname
                // "front", cover-flow index 2 and user position 5.
                String[] splits = item.Text.Split('_', '.');
                // Id is the item's position in lviColl, counted for every item including skipped
                // short names, so lviColl[Id] finds it later.
                int currentOrder = numItems++;
                // -1 marks the item as not yet ranked.
                item.Tag = -1;

                if (splits.Length >= 4)
                {
                    String thumbname = splits[splits.Length - 4];

                    // Stays 100 when that part is not a number.
                    int indexOfCoverFlowItem = 100;

                    try
                    {
                        indexOfCoverFlowItem = Convert.ToInt32(splits[splits.Length - 3]);
                    }
                    catch (Exception)
                    {

                    }

                    // Stays -1 when that part is not a number.
                    int userSortedPosition = -1;

                    try
                    {
                        userSortedPosition = Convert.ToInt32(splits[splits.Length - 2]);
                    }
                    catch (Exception)
                    {

                    }

                    ordering.Add(new SortFilterItem(currentOrder, thumbname, indexOfCoverFlowItem, userSortedPosition, item.Dimensions));
                }
            }

            List<SortFilterItem> orderingCustom = new List<SortFilterItem>();
            List<SortFilterItem> orderingCustom2 = new List<SortFilterItem>();

            foreach (SortFilterItem currentOrderingCustom in ordering)
            {
                orderingCustom.Add(currentOrderingCustom);
                orderingCustom2.Add(currentOrderingCustom);
            }

            orderingCustom.Sort(CompareByScoreThenOrder);

            // Because the list is already sorted, Find returns the best-scoring item that
            // IsHighScoreMatch accepts, and it receives rank 0.
            SortFilterItem firstItemCustom = orderingCustom.Find(IsHighScoreMatch);
            if (firstItemCustom != null)
            {
                lviColl[firstItemCustom.Id].Tag = i;
                i++;
            }

            orderingCustom2.Sort(CompareByOrder);

            // FindAll keeps the sorted order, so the two large items ranked here are the
            // best-scoring ones.
            List<SortFilterItem> largeItems = orderingCustom.FindAll(IsLargeArtwork);
            if (largeItems.Count >= 1)
            {
                lviColl[largeItems[0].Id].Tag = i;
                i++;
            }

            if (largeItems.Count >= 2)
            {
                lviColl[largeItems[1].Id].Tag = i;
                i++;
            }

            List<SortFilterItem> keywordItems = orderingCustom.FindAll(IsKeywordMatch);
            foreach (SortFilterItem keywordItem in keywordItems)
            {
                // Only unranked items take a new rank, so an item matched earlier keeps its place.
                if ((int)lviColl[keywordItem.Id].Tag == -1)
                {
                    lviColl[keywordItem.Id].Tag = i;
                    i++;
                }
            }

            List<SortFilterItem> alternateItems = orderingCustom.FindAll(IsAlternateKeywordMatch);
            foreach (SortFilterItem alternateItem in alternateItems)
            {
                if ((int)lviColl[alternateItem.Id].Tag == -1)
                {
                    lviColl[alternateItem.Id].Tag = i;
                    i++;
                }
            }

            // Items whose names had fewer than four parts, or that matched no rule, get the
            // remaining ranks in their original order.
            foreach (ImageListViewItem item in lviColl)
            {
                if ((int)item.Tag == -1)
                {
                    item.Tag = i++;
                }
            }
        }

        /// <summary>
        /// Same parsing as ArrangeItemsByName, but each size comes from the dimensions map. Every
        /// item whose name has at least four parts must be a key in it, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private void ArrangeItemsWithSizes(List<ImageListViewItem> lviColl, Dictionary<ImageListViewItem, Size> dimensions)
        {
            List<SortFilterItem> ordering = new List<SortFilterItem>();

            int numItems = 0;
            int i = 0;

            foreach (ImageListViewItem item in lviColl)
            {
                String[] splits = item.Text.Split('_', '.');
                int currentOrder = numItems++;
                item.Tag = -1;

                if (splits.Length >= 4)
                {
                    String thumbname = splits[splits.Length - 4];

                    int indexOfCoverFlowItem = 100;

                    try
                    {
                        indexOfCoverFlowItem = Convert.ToInt32(splits[splits.Length - 3]);
                    }
                    catch (Exception)
                    {

                    }

                    int userSortedPosition = -1;

                    try
                    {
                        userSortedPosition = Convert.ToInt32(splits[splits.Length - 2]);
                    }
                    catch (Exception)
                    {

                    }

                    ordering.Add(new SortFilterItem(currentOrder, thumbname, indexOfCoverFlowItem, userSortedPosition, dimensions[item]));
                }
            }

            List<SortFilterItem> orderingCustom = new List<SortFilterItem>();
            List<SortFilterItem> orderingCustom2 = new List<SortFilterItem>();

            foreach (SortFilterItem currentOrderingCustom in ordering)
            {
                orderingCustom.Add(currentOrderingCustom);
                orderingCustom2.Add(currentOrderingCustom);
            }

            orderingCustom2.Sort(CompareByOrderOnly);

            // orderingCustom is still in list order here, so the three medium items ranked first
            // are the earliest ones in lviColl.
            List<SortFilterItem> mediumItems = orderingCustom.FindAll(IsMediumArtwork);
            if (mediumItems.Count >= 1)
            {
                lviColl[mediumItems[0].Id].Tag = i;
                i++;
            }

            if (mediumItems.Count >= 2)
            {
                lviColl[mediumItems[1].Id].Tag = i;
                i++;
            }

            if (mediumItems.Count >= 3)
            {
                lviColl[mediumItems[2].Id].Tag = i;
                i++;
            }

            // Score ordering is applied only after the medium items are ranked; from here on,
            // matches are taken best score first.
            orderingCustom.Sort(CompareByScoreThenOrderWide);

            // The best-scoring item IsHighScoreMatchFallback accepts takes the next rank.
            SortFilterItem fallbackItem = orderingCustom.Find(IsHighScoreMatchFallback);
            if (fallbackItem != null)
            {
                lviColl[fallbackItem.Id].Tag = i;
                i++;
            }

            // Keyword matches that are still unranked follow in score order.
            List<SortFilterItem> keywordItems = orderingCustom.FindAll(IsKeywordMatchFallback);
            foreach (SortFilterItem keywordItem in keywordItems)
            {
                if ((int)lviColl[keywordItem.Id].Tag == -1)
                {
                    lviColl[keywordItem.Id].Tag = i;
                    i++;
                }
            }

            // Name-keyword matches that are still unranked come next.
            List<SortFilterItem> nameItems = orderingCustom.FindAll(IsNameKeywordFallback);
            foreach (SortFilterItem nameItem in nameItems)
            {
                if ((int)lviColl[nameItem.Id].Tag == -1)
                {
                    lviColl[nameItem.Id].Tag = i;
                    i++;
                }
            }

            // All leftover items are ranked last, in their original order.
            foreach (ImageListViewItem item in lviColl)
            {
                if ((int)item.Tag == -1)
                {
                    item.Tag = i++;
                }
            }
        }
    }
}
