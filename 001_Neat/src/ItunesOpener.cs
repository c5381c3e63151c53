/*
 * Connects to iTunes through its COM object, then polls until the library answers, publishing the
 * source count and library XML path in static fields and reporting each outcome through
 * ReportProgress codes.
 */
using System;
using System.ComponentModel;
using iTunesLib;

namespace Neat
{
    public class ItunesOpener : BackgroundWorker 
    {

        static public string ITunesLibraryXMLPath = null;
        /// <summary>
        /// Stays -1, and the path stays null, until a poll succeeds.
        /// </summary>
        static public int ITunesLibraryCount = -1;


        public ItunesOpener()
        {
        }







        public void theWork(object sender, DoWorkEventArgs e)
        {
                BackgroundWorker bw = this;
                    
                    try
                {
                    iTunesApp p = new iTunesApp();
                    string v = p.BrowserWindow.Name;
                } catch(Exception ex)
                    {
                    // Outside debug mode a failed first connection ends the work with code 0; in
                    // debug mode code 2 is sent and polling still runs.
                    if(!Settings.theDebug)
                    {
                            bw.ReportProgress(0,"Failed to connect to iTunes Library");
                            return;
                    }

                        bw.ReportProgress(2,"iTunesComplete");
                    }


                try
                    {new iTunesApp().BrowserWindow.Minimized = true;
                } catch(Exception ex)
                    {
                    }

                    int c = 0;
                // Up to 1000 tries, half a second apart, about 500 seconds in all.
                while (c < 1000)
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                        // Code 2 goes out once, at the start of the second pass.
                        if(c == 1)
                        bw.ReportProgress(2,"iTunesComplete");
                        bool s = false;
                        System.Threading.Thread.Sleep(500);
                        //keep trying until iTunes is online ready to send information
                try
                {
                    ItunesOpener.ITunesLibraryCount = new iTunesApp().Sources.Count;
                       ItunesOpener.ITunesLibraryXMLPath = new iTunesApp().LibraryXMLPath;
                       s = true;
                } catch(Exception ex)
                    {
                }

                if (s)
                {
                    // Code 1 signals that both static fields are filled.
                    bw.ReportProgress(1, "iTunesDone");    
                        
                               
                        return;
                }
                c++;

                }

                // Code 3 means every poll failed.
                bw.ReportProgress(3,"iTunesComplete");
                


        }



    }


}
