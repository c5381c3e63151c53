using System;
using System.IO;
using Neat;
using Singletons;
using Xunit;

public class UpdateTests : IClassFixture<WebStandInFixture>
{
    // The web stand-in announces the version with an installer; the background check runs from no stored state.
    static string StateAfterCheckAgainst(Version announced)
    {
        File.WriteAllText(Path.Combine(WebStandInFixture.Updates, "version.txt"), announced + "\nA test release.");
        File.WriteAllBytes(Path.Combine(WebStandInFixture.Updates, "NeatSetup.exe"), new byte[1000]);
        CheckForUpdate.setXXHtmlPageContent("");
        new ChecktheUpdater().theWork(null, null);
        return CheckForUpdate.getXXHtmlPageContent();
    }

    [Fact]
    public void ANewerVersionIsFoundAndAnEqualOneIsNot()
    {
        Version running = typeof(FormMain).Assembly.GetName().Version;
        try
        {
            Assert.Equal(StringTable.ReadString(17915), StateAfterCheckAgainst(new Version(running.Major + 1, 0, 0, 0)));
            Assert.Equal(StringTable.ReadString(17948), StateAfterCheckAgainst(running));
        }
        finally
        {
            // Other tests start the program against the same stand-in: it announces nothing newer again.
            foreach (string file in Directory.GetFiles(WebStandInFixture.Updates))
                File.Delete(file);
        }
    }
}
