using System;
using System.Reflection;
using System.Windows.Forms;
using Neat;
using Xunit;

public class LicenceTests : IClassFixture<WebStandInFixture>
{
    const string Key = "LICENSE_KEY_PLACEHOLDER";

    /// <summary>
    /// Invokes a non-public instance handler by name, passing args as the handler's own parameters.
    /// </summary>
    static object Call(FormMain form, string handler, params object[] args)
    {
        return typeof(FormMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }

    // Runs the action, closing each window of type T it opens; returns how many it opened.
    static int Opened<T>(Action action) where T : Form
    {
        int opened = 0;
        // A Windows Forms timer ticks on this thread only while messages are pumped, as while the
        // modal window opened by action is showing; each tick closes at most one matching window.
        using (Timer closer = new Timer { Interval = 100 })
        {
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is T) { opened++; open.Close(); return; }
            };
            closer.Start();
            action();
        }
        return opened;
    }

    [Fact]
    public void TheServerRefusesActivationAndTheTrialStays()
    {
        ClientLicense license = IClientLicense.GetLicense(Key);
        // Activation is refused, and the server's reply lists the refusal among its response
        // values.
        Assert.False(license.Activate(123456, "someone@example.org"));
        Assert.Contains("status: refused", license.GetAllResponseValues());
        // Loading the licence again by the same key must still give the trial, not a valid full
        // version.
        ClientLicense reloaded = IClientLicense.GetLicense(Key);
        Assert.False(reloaded.IsValid && reloaded.IsFullVersion);
        Assert.Equal("Limited Trial", IClientLicense.getStatus(reloaded, false, false));
    }

    [Fact]
    public void TheArtworkLimitOpensBuyNowAndWritesNothing()
    {
        using (FormMain form = new FormMain(IClientLicense.GetLicense(Key), false))
        {
            // With the saved-artwork count set to 50, clicking fetch artwork must open one buy-now
            // window, start no artwork request and leave the count unchanged.
            form.Preferences.TrailNumSavedArtwork = 50;
            Assert.Equal(1, Opened<FormBuyNow>(() => Call(form, "OnFetchArtworkClicked", null, null)));
            Assert.Null(typeof(FormMain).GetField("artworkRequest", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
            Assert.Equal(50, form.Preferences.TrailNumSavedArtwork);
        }
    }

    [Fact]
    public void TheOneTimeOfferIsShownOnFirstExitOnly()
    {
        using (FormMain form = new FormMain(IClientLicense.GetLicense(Key), false))
        {
            form.Preferences.OTOShown = false;
            // The library was loaded (LoadSongLibrary sets this).
            typeof(FormMain).GetField("IsExitOfferPending", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            // Each exit runs the closing handler as a user close: the first shows the offer once,
            // the second none, and a fresh UserPreferences load shows the shown flag was saved.
            Func<int> exit = () => Opened<OneTimeOffer>(() => Call(form, "OnMainFormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false)));
            Assert.Equal(1, exit());
            Assert.Equal(0, exit());
            UserPreferences saved = new UserPreferences();
            saved.Load();
            Assert.True(saved.OTOShown);
        }
    }
}
