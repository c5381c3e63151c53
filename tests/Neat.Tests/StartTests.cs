using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Neat;
using Xunit;

/// <summary>
/// The start chain through the program's own Main: the splash runs its flow (iTunes stand-in, update check
/// against the web stand-in, trial licence) and opens the main window, which is then closed.
/// </summary>
public class StartTests : IClassFixture<WebStandInFixture>
{
    static readonly FieldInfo LibraryField = typeof(FormMain).GetField("library", BindingFlags.Instance | BindingFlags.NonPublic);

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

    [Fact]
    public void SplashOpensTheMainWindow()
    {
        // The iTunes stand-in opens one library a process: this one unless another test set one.
        if (Environment.GetEnvironmentVariable("NEAT_ITUNES_LIBRARY") == null)
            Environment.SetEnvironmentVariable("NEAT_ITUNES_LIBRARY", LibraryTests.WriteLibrary(Path.Combine(Path.GetTempPath(), "neat-tests-" + Path.GetRandomFileName())));
        Thread main = new Thread(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, null));
        main.SetApartmentState(ApartmentState.STA);
        main.IsBackground = true;
        main.Start();

        // Shown, and done with what it starts on opening: the library is loaded into its lists.
        DateTime end = DateTime.Now.AddSeconds(60);
        FormMain window;
        SongLibrary library = null;
        while ((window = Open<FormMain>()) == null || (library = (SongLibrary)LibraryField.GetValue(window)) == null || library.IsLoading || !library.HasSongs)
        {
            Assert.True(DateTime.Now < end && main.IsAlive, "The main window did not open with the library.");
            Thread.Sleep(200);
        }
        Assert.Null(Open<SplashScreenForm>());

        // The window ends the load pumping messages (Application.DoEvents); it is closed once it is done, as by a
        // user. Closing after a load may bring the one-time offer (modal) first: it is answered "Close Neat".
        Thread.Sleep(2000);
        window.BeginInvoke(new MethodInvoker(window.Close));
        while (!main.Join(200))
        {
            Assert.True(DateTime.Now < end, "The program did not end.");
            OneTimeOffer offer = Open<OneTimeOffer>();
            if (offer != null)
                offer.BeginInvoke(new MethodInvoker(offer.AcceptButton.PerformClick));
        }
    }
}
