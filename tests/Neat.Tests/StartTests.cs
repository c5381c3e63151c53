using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Neat;
using Xunit;

/// <summary>
/// The start chain through the program's own Main: the splash runs its flow (iTunes stand-in, update check
/// against the web stand-in, trial licence) and opens the main window, which loads the library and is closed.
/// </summary>
public class StartTests : IClassFixture<WebStandInFixture>
{
    [Fact]
    public void SplashOpensTheMainWindow()
    {
        // Windows Forms under Mono and the iTunes stand-in keep process-wide state that other tests set up, so
        // the program runs in an application domain of its own, on a library of its own.
        string before = Environment.GetEnvironmentVariable("NEAT_ITUNES_LIBRARY");
        try
        {
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", LibraryTests.WriteLibrary(Path.Combine(Path.GetTempPath(), "neat-tests-" + Path.GetRandomFileName())));
            AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(InDomain.Run);
        }
        finally
        {
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", before);
        }
    }

    static class InDomain
    {
        static T Open<T>() where T : Form
        {
            try
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.IsHandleCreated && form.Visible)
                        return (T)form;
            }
            catch (InvalidOperationException)
            {
                // The list changed while it was read; the next look sees it.
            }
            return null;
        }

        static void Check(bool ok, string failure)
        {
            if (!ok)
                throw new InvalidOperationException(failure);
        }

        public static void Run()
        {
            Thread main = new Thread(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, null));
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();

            // Shown, and done with what it starts on opening: the library is loaded into its lists.
            FieldInfo libraryField = typeof(FormMain).GetField("library", BindingFlags.Instance | BindingFlags.NonPublic);
            DateTime end = DateTime.Now.AddSeconds(60);
            FormMain window;
            SongLibrary library = null;
            while ((window = Open<FormMain>()) == null || (library = (SongLibrary)libraryField.GetValue(window)) == null || library.IsLoading || !library.HasSongs)
            {
                Check(DateTime.Now < end && main.IsAlive, "The main window did not open with the library.");
                Thread.Sleep(200);
            }
            Check(Open<SplashScreenForm>() == null, "The splash is still shown.");

            // The window ends the load pumping messages (Application.DoEvents); it is closed once it is done, as by a
            // user. Closing after a load may bring the one-time offer (modal) first: it is answered "Close Neat".
            Thread.Sleep(2000);
            window.BeginInvoke(new MethodInvoker(window.Close));
            while (!main.Join(200))
            {
                Check(DateTime.Now < end, "The program did not end.");
                OneTimeOffer offer = Open<OneTimeOffer>();
                if (offer != null)
                    offer.BeginInvoke(new MethodInvoker(offer.AcceptButton.PerformClick));
            }
        }
    }
}
