/*
 * Checks that right-clicking the setup and work-directory buttons launches explorer.exe with the
 * matching folder. A recording script named explorer.exe answers the launch and writes its
 * arguments to a file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ExplorerTests : FormFixture
{
    readonly string path = Environment.GetEnvironmentVariable("PATH");
    readonly string args;

    public ExplorerTests()
    {
        args = Recorder(work, "explorer.exe");
        // The recorder's folder goes first on the colon-separated PATH so it is found before any
        // other explorer.exe; Dispose puts the saved value back.
        Environment.SetEnvironmentVariable("PATH", work + ":" + path);
    }

    public override void Dispose()
    {
        Environment.SetEnvironmentVariable("PATH", path);
        base.Dispose();
    }

    static MouseEventArgs Right { get { return new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0); } }

    [Fact]
    public void A_right_click_on_the_setup_button_opens_the_program_folder()
    {
        Open();
        Raise(Item("setupToolStripDropDownButton"), "OnMouseUp", Right);
        Assert.True(Pump(() => File.Exists(args)));
        Assert.Equal(Application.StartupPath, File.ReadAllText(args).Trim());
    }

    [Fact]
    public void A_right_click_on_the_work_directory_button_opens_the_work_folder()
    {
        Open();
        Find<TextBox>("textBoxWorkDir").Text = work;
        Raise(Find<Button>("buttonWorkDir"), "OnMouseUp", Right);
        Assert.True(Pump(() => File.Exists(args)));
        Assert.Equal(work, File.ReadAllText(args).Trim());
    }
}
