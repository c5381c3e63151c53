using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;
using Xunit;

public class SkinTests
{
    // The Windows API stand-in (stubs/native/winapi_stub.c) that the skin library's dllmap points at.
    [DllImport("libwinapi_stub.so")]
    static extern int winapi_stub_calls(string name);

    [Fact]
    public void UnlicensedSkinRunsItsSetUpAndLeavesTheFormUnskinned()
    {
        using (Form form = new Form())
        using (Container components = new Container())
        {
            // As a designer's InitializeComponent sets the component up, with no licence.
            OSSkin skin = new OSSkin(components);
            ((ISupportInitialize)skin).BeginInit();
            skin.Style = SkinStyle.AeroBlue;
            ((ISupportInitialize)skin).EndInit();
            form.Show();
            Application.DoEvents();

            // Its static set-up (OS version, theme and composition state) ran through the stand-in.
            Assert.True(winapi_stub_calls("GetVersionExW") > 0);
            Assert.True(winapi_stub_calls("DisableProcessWindowsGhosting") > 0);

            // The licence gate stops it before a skin context exists (creating one would need Windows
            // calls the stand-in does not have), so refreshing and applying the skin do nothing.
            skin.Refresh();
            OSSkin.ApplySkin(form);
            Application.DoEvents();
            Assert.Null(skin.License);
        }
    }
}
