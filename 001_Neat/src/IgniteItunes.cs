/*
 * Starts or reaches iTunes through its COM automation object and reads the browser window name
 * once.
 */
using System;
using System.ComponentModel;
using iTunesLib;

namespace Neat
{
    public class IgniteItunes : BackgroundWorker
    {

       
        public IgniteItunes() 
        {
        }







        public void theWork(object sender, DoWorkEventArgs e)
        {
               



                try
                {
                                    // Creating the object and reading a property are only a
                                    // wake-up; any failure is swallowed.
                                    iTunesApp p = new iTunesApp();
                                        string b = p.BrowserWindow.Name;
                } catch(Exception eeee)
                {
                        
                }

        }



     


    }
}
