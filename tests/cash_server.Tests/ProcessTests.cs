/*
 * Runs FormMain against sale files in the temporary work folder and checks where the utility's
 * exit codes send each file: ok, err or retry, or left in place. The INI is rewritten to choose
 * the input pattern, the fiscal number and a port that exists or not.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using cash_server;
using Xunit;

public class ProcessTests : FormFixture
{
    /// <summary>
    /// Each line holds the placeholder the utility replaces; a file without one gets exit code 7.
    /// </summary>
    const string sale = "S,1,______,_,__\nT,2,______,_,__\n";

    [Fact]
    public void A_sale_file_goes_to_ok_with_its_results_filled()
    {
        Sale("sale.inp", sale);
        Open();
        Start(work);
        Assert.True(Pump(() => Files("ok").Length == 1));
        // The moved file gets an underscore and a 17-digit stamp before its extension.
        Assert.Matches(@"^sale_\d{17}\.inp$", Path.GetFileName(Files("ok")[0]));
        Assert.Equal(new[] { "S,1,654321,1,Ok", "T,2,654321,2,Ok" }, File.ReadAllLines(Files("ok")[0]));
        // The (Start) row has an empty status; the sale's row says OK.
        Assert.Equal(new[] { "", "OK" }, Column("col_status"));
    }

    [Fact]
    public void A_file_without_placeholders_goes_to_err_and_a_longer_extension_is_skipped()
    {
        Sale("bad.inp", "S,1\n");
        string longer = Sale("sale.inpx", sale);
        Open();
        Start(work);
        Assert.True(Pump(() => Files("err").Length == 1));
        Assert.Matches(@"^bad_\d{17}\.inp$", Path.GetFileName(Files("err")[0]));
        Assert.Contains("Invalid input file structure", Column("col_status"));
        // The *.inp pattern does not catch sale.inpx, which stays where it was.
        Assert.True(File.Exists(longer));
        Assert.Empty(Files("ok"));
    }

    [Fact]
    public void A_file_still_held_by_its_writer_is_left_for_later()
    {
        string file = Sale("sale.inp", sale);
        Open();
        // FileShare.None keeps the form from opening the file, as if its writer were still busy
        // with it.
        using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
            Start(work);
            // The condition never holds, so this only waits 2.5 seconds while the file stays
            // locked.
            Pump(() => false, 2500);
            Assert.True(File.Exists(file));
        }
        Assert.True(Pump(() => Files("ok").Length == 1));
    }

    [Fact]
    public void The_pattern_of_the_ini_input_is_the_one_watched()
    {
        // Only the file-name part of the input pattern applies; files are still taken from the
        // work folder.
        WriteIni(Ini.Replace("input=*.inp", @"input=C:\sales\*.sal"));
        string other = Sale("other.inp", sale);
        Sale("sale.sal", sale);
        Open();
        Start(work);
        Assert.True(Pump(() => Files("ok").Length == 1));
        Assert.Matches(@"^sale_\d{17}\.sal$", Path.GetFileName(Files("ok")[0]));
        Assert.True(File.Exists(other));
    }

    [Fact]
    public void Ignore_fakes_the_result_and_moves_the_file_to_retry_with_one_stamp()
    {
        // With no such port the utility exits with 3 before writing anything. The fiscal fields
        // asserted below are therefore filled in by the form, not by the utility with the
        // configured 12.
        WriteIni(Ini.Replace("port=/dev/null", "port=/nonexistent/ttyS9").Replace("fmnumber=654321", "fmnumber=12"));
        Sale("sale~20200101000000000.inp", sale);
        answers.Enqueue(DialogResult.Ignore);
        Open();
        Start(work);
        Assert.True(Pump(() => Files("retry").Length == 1));
        Assert.Equal(new[] { "Cannot open serial port" }, messages);
        // The old stamp is replaced rather than added to, so a single tilde stamp of 17 digits
        // remains.
        Assert.Matches(@"^sale~2\d{16}\.inp$", Path.GetFileName(Files("retry")[0]));
        Assert.DoesNotContain("~20200101", Files("retry")[0]);
        Assert.Equal(new[] { "S,1,123456,1,Ok", "T,2,123456,2,Ok" }, File.ReadAllLines(Files("retry")[0]));
        Assert.Contains("Ignored> Cannot open serial port", Column("col_status"));
        Assert.True(Item("retryToolStripDropDownButton").Visible);
    }

    [Fact]
    public void Abort_leaves_the_file_and_stops_scanning()
    {
        WriteIni(Ini.Replace("port=/dev/null", "port=/nonexistent/ttyS9"));
        string file = Sale("sale.inp", sale);
        answers.Enqueue(DialogResult.Abort);
        Open();
        Start(work);
        Assert.True(Pump(() => Status.Text == "Paused"));
        Assert.True(File.Exists(file));
        Assert.Empty(Files("err"));
        Assert.Equal("(Stop)", Column("col_file")[Grid.Rows.Count - 1]);
    }

    [Fact]
    public void Retry_runs_the_utility_again()
    {
        WriteIni(Ini.Replace("port=/dev/null", "port=/nonexistent/ttyS9"));
        Sale("sale.inp", sale);
        answers.Enqueue(DialogResult.Retry);
        // The INI is reset to the existing port while the box is still open. The run after Retry
        // then succeeds, and no second box appears.
        on_message = () => WriteIni(Ini);
        Open();
        Start(work);
        Assert.True(Pump(() => Files("ok").Length == 1));
        Assert.Single(messages);
        Assert.Equal("OK", Column("col_status")[1]);
    }

    [Fact]
    public void Retry_ignored_files_moves_them_back_and_hides_the_button()
    {
        Directory.CreateDirectory(Path.Combine(work, "retry"));
        File.WriteAllText(Path.Combine(work, "retry", "sale~20200101000000000.inp"), sale);
        // With the work folder saved, the form finds the file in the retry folder when it opens
        // and shows the button.
        Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_work_dir, work + "\\", RegistryValueKind.String);
        Open();
        ToolStripItem retry = Item("retryToolStripDropDownButton");
        Assert.True(retry.Visible);
        retry.PerformClick();
        Assert.True(File.Exists(Path.Combine(work, "sale~20200101000000000.inp")));
        Assert.Empty(Files("retry"));
        Assert.False(retry.Visible);
    }

    [Fact]
    public void The_log_keeps_log_limit_rows_writes_each_row_once_and_shows_a_cell_in_full()
    {
        string log = Path.Combine(work, "cash.log");
        string file = Sale("sale.inp", sale);
        // The grid keeps only the newest two rows, so the (Start) row drops out of view.
        Program.log_limit = 2;
        try
        {
            Open();
            Find<TextBox>("textBoxLogFile").Text = log;
            Start(work);
            Assert.True(Pump(() => Files("ok").Length == 1));
            ((ToolStripMenuItem)Status.DropDownItems["stopToolStripMenuItem"]).PerformClick();
            Assert.Equal(new[] { "sale.inp", "(Stop)" }, Column("col_file"));
            // A double-click on the first row's file cell shows its full path in a message box.
            Raise(Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(Grid.Columns["col_file"].Index, 0));
            Assert.True(Pump(() => messages.Count == 1));
            Assert.Equal(file, messages[0].Replace("\\", "/").Replace("//", "/"));
            form.Close();
        }
        finally { Program.log_limit = 1000; }
        string[] lines = File.ReadAllLines(log);
        // The log still has all three rows: a row that leaves the grid is neither written twice
        // nor lost.
        Assert.Equal(3, lines.Length);
        Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\t\(Start\)\t$", lines[0]);
        Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\t.*sale\.inp\tOK$", lines[1]);
        Assert.EndsWith("\t(Stop)\t", lines[2]);
    }

    [Fact]
    public void The_setup_button_starts_the_utility_from_the_program_folder_or_says_it_is_missing()
    {
        Open();
        // With the current folder moved away, the utility has to be found in the program folder.
        System.Environment.CurrentDirectory = work;
        Program.zfpcash_exe = "setup.exe";
        string exe = Path.Combine(Application.StartupPath, Program.zfpcash_exe);
        try
        {
            ToolStripItem setup = Item("setupToolStripDropDownButton");
            setup.PerformClick();
            Assert.True(Pump(() => messages.Count == 1));
            Assert.Equal("Missing file: " + Application.StartupPath + "\\setup.exe", messages[0]);

            string args = Recorder(Application.StartupPath, Program.zfpcash_exe);
            setup.PerformClick();
            Assert.True(Pump(() => File.Exists(args)));
            // The setup button starts the utility with no arguments, and no new message appears.
            Assert.Equal("", File.ReadAllText(args).Trim());
            Assert.Single(messages);
        }
        finally
        {
            Program.zfpcash_exe = "zfpcash.exe";
            File.Delete(exe);
            File.Delete(exe + ".args");
        }
    }
}
