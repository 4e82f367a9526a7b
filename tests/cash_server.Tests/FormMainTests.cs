/*
 * Drives FormMain through its settings, start and stop, tray and closing behaviour. Each test
 * checks the status text, the grid rows each action adds, the registry values and the log file. It
 * also checks numeric editing in NumberedDataGridView under a German culture.
 */
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using cash_server;
using Xunit;

public class FormMainTests : FormFixture
{
    [Fact]
    public void Opens_paused_with_its_version()
    {
        Open();
        Assert.Equal("Paused", Status.Text);
        Assert.Equal("Version 1.0.0", Item("verToolStripStatusLabel").Text);
        Assert.Empty(Grid.Rows);
    }

    [Fact]
    public void Main_with_slash_start_starts_scanning_at_once()
    {
        // The saved work folder carries a trailing backslash, matching what the form itself
        // stores.
        Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_work_dir, work + "\\", RegistryValueKind.String);
        string status = null;
        // Program.Main runs the form's message loop, so the status is read from inside that loop.
        // The form is then closed so the reflective call can return.
        on_open = main => { status = ((StatusStrip)main.Controls["statusStrip1"]).Items["statusToolStripSplitButton"].Text; main.Close(); };
        typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "/START" } });
        // The static flag is reset so that later tests in the same process do not open already
        // started.
        Program.auto_start = false;
        Assert.Equal("Started", status);
    }

    [Fact]
    public void Settings_come_back_from_the_registry_and_the_tray_choice_is_saved_at_once()
    {
        Open();
        string log = Path.Combine(work, "cash.log");
        Find<TextBox>("textBoxLogFile").Text = log;
        Start(work);
        Find<CheckBox>("checkBoxSystray").Checked = true;
        // The tray choice is already in the registry as 1 while the form is still open.
        Assert.Equal(1, Registry.GetValue(@"HKEY_CURRENT_USER\" + Program.reg_base, Program.reg_systray, null));
        // Stops scanning again, so the close does not mark the form as running for the reopen.
        Status.PerformButtonClick();
        form.Close();

        Open();
        Assert.Equal(work + "\\", Find<TextBox>("textBoxWorkDir").Text);
        Assert.Equal(log, Find<TextBox>("textBoxLogFile").Text);
        Assert.True(Find<CheckBox>("checkBoxSystray").Checked);
    }

    [Fact]
    public void Start_without_a_work_directory_is_refused()
    {
        Open();
        // A folder name made only of blanks counts as not defined.
        Start("  ");
        Assert.Equal(new[] { "Work Directory not defined." }, messages);
        Assert.Equal("Paused", Status.Text);
        Assert.Empty(Grid.Rows);
    }

    [Fact]
    public void Start_creates_the_folders_and_disables_the_fields_until_stop()
    {
        Open();
        Start(work);
        Assert.Equal("Started", Status.Text);
        Assert.True(Directory.Exists(Path.Combine(work, "ok")) && Directory.Exists(Path.Combine(work, "err")) && Directory.Exists(Path.Combine(work, "retry")));
        Assert.False(Find<TextBox>("textBoxWorkDir").Enabled);
        Assert.False(Find<Button>("buttonLog").Enabled);
        var stop = (ToolStripMenuItem)Status.DropDownItems["stopToolStripMenuItem"];
        Status.ShowDropDown();
        Assert.True(((ToolStripMenuItem)Status.DropDownItems["startToolStripMenuItem"]).Checked && !stop.Checked);
        Status.HideDropDown();
        stop.PerformClick();
        Assert.Equal("Paused", Status.Text);
        Assert.True(Find<TextBox>("textBoxWorkDir").Enabled);
        // Start and stop each add a row whose file column shows the action in parentheses.
        Assert.Equal(new[] { "(Start)", "(Stop)" }, Column("col_file"));
    }

    [Fact]
    public void Minimizing_while_scanning_hides_into_the_tray_and_restore_brings_it_back()
    {
        Open();
        Find<CheckBox>("checkBoxSystray").Checked = true;
        form.WindowState = FormWindowState.Minimized;
        Assert.True(Pump(() => form.WindowState == FormWindowState.Minimized));
        // With the tray option on but scanning off, minimizing keeps the window visible.
        Assert.True(form.Visible);
        form.WindowState = FormWindowState.Normal;
        Assert.True(Pump(() => form.WindowState == FormWindowState.Normal));
        Start(work);
        form.WindowState = FormWindowState.Minimized;
        // Once scanning has started, minimizing hides the window and shows the tray icon instead.
        Assert.True(Pump(() => !form.Visible));
        var tray = Field<NotifyIcon>("notifyIcon1");
        Assert.True(tray.Visible);
        tray.ContextMenuStrip.Items["restoreWindowToolStripMenuItem"].PerformClick();
        Assert.True(form.Visible);
        Assert.True(Pump(() => form.WindowState == FormWindowState.Normal));
        Assert.False(tray.Visible);
    }

    [Fact]
    public void Closing_while_scanning_resumes_scanning_at_the_next_start_and_writes_the_log_once()
    {
        Open();
        string log = Path.Combine(work, "cash.log");
        Find<TextBox>("textBoxLogFile").Text = log;
        Start(work);
        form.Close();
        // Closing while started stores 1 under the running value, which makes the next Open start
        // scanning by itself.
        Assert.Equal(1, Registry.GetValue(@"HKEY_CURRENT_USER\" + Program.reg_base, Program.reg_running, null));
        // Closing added a (Stop) row, so the log holds two lines: the start and the stop.
        Assert.Equal(2, File.ReadAllLines(log).Length);

        Open();
        Assert.Equal("Started", Status.Text);
        form.Close();
        // The second open appends its own start and stop after the first two lines; field 1 of
        // each tab-separated line is the file column.
        Assert.Equal(new[] { "(Start)", "(Stop)", "(Start)", "(Stop)" }, System.Array.ConvertAll(File.ReadAllLines(log), line => line.Split('\t')[1]));
    }

    [Fact]
    public void A_number_column_parses_in_the_current_culture_then_the_invariant_one_else_clears()
    {
        // In de-DE the comma is the decimal separator and the dot groups digits.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        var grid = new NumberedDataGridView();
        grid.Columns.Add("amount", "Amount");
        grid.Columns[0].DefaultCellStyle.Format = "N2";
        grid.Rows.Add(3);
        form = new FormMain();
        form.Controls.Add(grid);
        form.Show();
        try
        {
            Assert.Equal(2.5m, Edit(grid, 0, "2,5"));
            // "1,234.5" does not parse in de-DE but does in the invariant culture, giving 1234.5;
            // "abc" fails in both and the cell becomes null.
            Assert.Equal(1234.5m, Edit(grid, 1, "1,234.5"));
            Assert.Null(Edit(grid, 2, "abc"));
        }
        finally { Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; }
    }

    static object Edit(DataGridView grid, int row, string text)
    {
        grid.CurrentCell = grid[0, row];
        grid.BeginEdit(false);
        grid.EditingControl.Text = text;
        // EndEdit commits the typed text, and that runs the grid's parsing into the cell value.
        grid.EndEdit();
        return grid[0, row].Value;
    }
}
