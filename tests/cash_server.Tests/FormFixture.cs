/*
 * Base class for the form tests: each test gets a cleared registry key, the default INI rewritten
 * and a fresh temporary work folder. A WinForms timer answers any open message box. Tests open
 * FormMain, drive its controls through the helpers and wait with Pump, whose DoEvents loop is what
 * lets that timer tick. Dispose closes the form and resets the registry, INI and folder. The
 * fixture changes process-wide state, so test parallelization is switched off for the whole
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using cash_server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the real FormMain with a fresh registry key, the given INI beside the program and a
/// temporary work folder, and answers its message boxes from a timer.
/// </summary>
public abstract class FormFixture : IDisposable
{
    /// <summary>
    /// Default settings: files matching *.inp go to the utility, and results are written back into
    /// the same file because useoutput is 0. The port names /dev/null, which exists, so the utility
    /// gets past its port check.
    /// </summary>
    protected const string Ini = "[setup]\ninput=*.inp\noutput=\nuseoutput=0\nfmnumber=654321\nport=/dev/null\n";
    protected readonly string work = Path.Combine(Path.GetTempPath(), "cash_server_" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> messages = new List<string>();
    /// <summary>
    /// Replies are handed to message boxes in this order; once the queue is empty, each box gets
    /// OK.
    /// </summary>
    protected readonly Queue<DialogResult> answers = new Queue<DialogResult>();
    protected Action on_message;
    /// <summary>
    /// Called once with the first FormMain found open and then cleared; used when Program.Main
    /// opens the form instead of Open.
    /// </summary>
    protected Action<FormMain> on_open;
    protected FormMain form;
    readonly System.Windows.Forms.Timer answer_timer = new System.Windows.Forms.Timer { Interval = 100 };

    protected FormFixture()
    {
        Registry.CurrentUser.DeleteSubKeyTree(Program.reg_base, false);
        WriteIni(Ini);
        Environment.CurrentDirectory = Application.StartupPath;
        Directory.CreateDirectory(work);
        answer_timer.Tick += (s, e) =>
        {
            if (on_open != null && Application.OpenForms.Count > 0 && Application.OpenForms[0] is FormMain)
            {
                Action<FormMain> open = on_open;
                on_open = null;
                open((FormMain)Application.OpenForms[0]);
            }
            foreach (Form box in Application.OpenForms)
                if (box.GetType().Name == "MessageBoxForm" && box.Visible && box.DialogResult == DialogResult.None)
                {
                    // The box's text is read from the platform message box's private msgbox_text
                    // field by reflection.
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    if (on_message != null) on_message();
                    box.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                    // Only one box is answered per tick; a box opened as a result of the answer
                    // waits for the next tick.
                    return;
                }
        };
        answer_timer.Start();
    }

    protected static void WriteIni(string text)
    {
        // Any backslashes in the INI path are turned into slashes before the file is written.
        File.WriteAllText(Program.zfpcash_ini.Replace('\\', '/'), text);
    }

    protected FormMain Open()
    {
        form = new FormMain();
        form.Show();
        Pump(() => form.Visible);
        return form;
    }

    protected T Find<T>(string name) where T : class
    {
        // Searches all nested controls and takes the first match; a name with no match throws.
        return form.Controls.Find(name, true)[0] as T;
    }

    protected T Field<T>(string name) where T : class
    {
        return typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) as T;
    }

    protected ToolStripItem Item(string name)
    {
        return Find<StatusStrip>("statusStrip1").Items[name];
    }

    protected ToolStripSplitButton Status { get { return (ToolStripSplitButton)Item("statusToolStripSplitButton"); } }

    protected DataGridView Grid { get { return Find<DataGridView>("dataGridView1"); } }

    protected List<string> Column(string column)
    {
        var results = new List<string>();
        // Appending "" turns a null cell value into an empty string.
        foreach (DataGridViewRow row in Grid.Rows) results.Add(row.Cells[column].Value + "");
        return results;
    }

    protected void Start(string dir)
    {
        Find<TextBox>("textBoxWorkDir").Text = dir;
        Status.PerformButtonClick();
    }

    /// <summary>Runs the form's messages until the condition holds or 20 seconds pass.</summary>
    protected static bool Pump(Func<bool> condition, int ms = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!condition())
        {
            // A timeout returns false instead of throwing, so callers wrap Pump in Assert.True or
            // use it just to wait.
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    protected string[] Files(string sub)
    {
        return Directory.GetFiles(Path.Combine(work, sub));
    }

    protected string Sale(string name, string text)
    {
        File.WriteAllText(Path.Combine(work, name), text);
        return Path.Combine(work, name);
    }

    /// <summary>Writes an executable script that records its arguments into name.args.</summary>
    protected string Recorder(string dir, string name)
    {
        string script = Path.Combine(dir, name);
        File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> \"" + script + ".args\"\n");
        // The script needs its execute bit before the form can launch it.
        System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
        return script + ".args";
    }

    /// <summary>Raises a protected event method of a control, as a mouse or double-click would.</summary>
    protected static void Raise(object target, string method, EventArgs e)
    {
        // Looked up among non-public instance methods that take a single parameter of e's runtime
        // type.
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
    }

    public virtual void Dispose()
    {
        answer_timer.Dispose();
        // DoEvents lets the close finish before the registry key and INI are reset under it.
        if (form != null && !form.IsDisposed) form.Close();
        Application.DoEvents();
        Registry.CurrentUser.DeleteSubKeyTree(Program.reg_base, false);
        WriteIni(Ini);
        // A folder still in use is left behind instead of failing the test.
        try { Directory.Delete(work, true); } catch (IOException) { }
    }
}
