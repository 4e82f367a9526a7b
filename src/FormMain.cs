/*
 * Watches a work directory for input files, runs the external program at Program.zfpcash_exe on
 * each one, and files the input into the ok, error or retry subfolder according to the exit code.
 * start_scan creates one watcher and starts a polling timer. Both watcher events and timer ticks
 * end in process_file, which adds a grid row, runs the program, moves the file and then appends
 * new grid rows to the log file. Settings come from the current user's registry key and from the
 * INI file at Program.zfpcash_ini. FormClosing records whether scanning was on, and the
 * constructor resumes scanning from that record.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace cash_server
{
    public partial class FormMain : Form
    {
        #region HEADER
        /// <summary>
        /// Watchers made by create_fsw. start_scan adds one per start, and stop_scan turns off
        /// their events and empties the list.
        /// </summary>
        ArrayList fsw_list = new ArrayList();
        /// <summary>
        /// Stays true until the constructor ends, so stop_scan does not log "(Stop)" and the
        /// checkbox handler does not write the registry while startup values are being applied.
        /// </summary>
        bool init_form = true;
        /// <summary>
        /// The INI lookup replaces this default, keeping only the file-name part of the value:
        /// "C:\in\*.txt" gives "*.txt".
        /// </summary>
        string filter = "*.inp";
        bool scanning = false;
        /// <summary>
        /// process_file calls Application.DoEvents and shows message boxes, so another watcher
        /// event or timer tick can run in the middle of it; this flag makes such nested calls
        /// return at once.
        /// </summary>
        bool busy_processing = false;
        public FormMain()
        {
            this.InitializeComponent();

            emptyToolStripStatusLabel.Text = "";
            StringBuilder tmp = new StringBuilder(512);
            // The current filter is passed as the INI default, so a missing key leaves "*.inp" in
            // place.
            Program.GetPrivateProfileString("setup", "input", filter, tmp, (UInt32)tmp.Capacity, Program.zfpcash_ini);
            if (tmp.Length > 0) filter = Path.GetFileName(tmp.ToString());
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            verToolStripStatusLabel.Text = String.Format("Version {0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
            textBoxWorkDir.Text = work_dir();
            textBoxLogFile.Text = _read_reg(Program.reg_log_file);

            Object systray = Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_systray);
            if (systray != null && systray.ToString() == "1") checkBoxSystray.Checked = true;

            if (Program.auto_start || _read_reg(Program.reg_running) == "1") start_scan(); else stop_scan();

            // retry_files(false) only checks the retry folder and moves nothing.
            retryToolStripDropDownButton.Visible = retry_files(false);

            init_form = false;
        }
        void Err(Exception ex)
        {
            MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// With move false, returns true if the retry folder holds any file. With move true, moves
        /// every file back into the work directory and returns false once all are moved. Any
        /// exception returns true and keeps the retry button visible; only move mode shows the
        /// error. An empty work directory returns false.
        /// </summary>
        bool retry_files(bool move)
        {
            try
            {
                String dir = textBoxWorkDir.Text;
                if (dir.Length > 0)
                {
                    // Directory.GetFiles throws when the retry folder does not exist, and the
                    // catch then returns true.
                    string[] files = Directory.GetFiles(dir + "\\" + Program.dir_retry);
                    foreach (string file in files)
                    {
                        if (move)
                        {
                            File.Move(file, dir + "\\" + Path.GetFileName(file));
                        }
                        else if (File.Exists(file)) return true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (move) Err(ex);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the value under Program.reg_base as a string, or "" when it is absent.
        /// </summary>
        string _read_reg(String key)
        {
            Object reg = Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, key);
            if (reg != null) return reg.ToString();
            return "";
        }
        String work_dir()
        {
            return _read_reg(Program.reg_work_dir);
        }
        /// <summary>
        /// The path fields stay locked while scanning, since start_scan has already saved them and
        /// the watcher uses that directory.
        /// </summary>
        void enable_controls()
        {
            textBoxWorkDir.Enabled = !scanning;
            buttonWorkDir.Enabled = !scanning;
            textBoxLogFile.Enabled = !scanning;
            buttonLog.Enabled = !scanning;
        }
        /// <summary>
        /// Events are turned off before the list is cleared, so dropped watchers raise nothing
        /// more. The constructor also calls this method while init_form is still true.
        /// </summary>
        void stop_scan()
        {
            statusToolStripSplitButton.Image = cash_server.Properties.Resources.PauseHS;
            scanning = false;
            statusToolStripSplitButton.Text = "Paused";
            timerLostFiles.Enabled = false;
            foreach (ServerFileWatcher fsw in fsw_list) fsw.EnableRaisingEvents = false;
            fsw_list.Clear();
            if (!init_form) log_add("(Stop)", "");
            enable_controls();
        }
        /// <summary>
        /// The directory is prepared and saved before the state changes, so any failure shows a
        /// message and leaves scanning false. The !scanning guard prevents a second watcher.
        /// </summary>
        void start_scan()
        {
            if (!scanning)
            {
                String dir = textBoxWorkDir.Text;
                try
                {
                    if (dir.Trim().Length == 0)
                    {
                        textBoxWorkDir.Focus();
                        throw new Exception(labelWorkDir.Text.Replace("&", "") + " not defined.");
                    }
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    // Ensures exactly one trailing backslash, so "C:\work" and "C:\work\" both
                    // become "C:\work\". This keeps the registry comparison below stable and lets
                    // subfolder names be appended directly.
                    dir = dir.TrimEnd('\\') + "\\";
                    if (!Directory.Exists(dir + Program.dir_ok)) Directory.CreateDirectory(dir + Program.dir_ok);
                    if (!Directory.Exists(dir + Program.dir_err)) Directory.CreateDirectory(dir + Program.dir_err);
                    if (!Directory.Exists(dir + Program.dir_retry)) Directory.CreateDirectory(dir + Program.dir_retry);
                    // The registry is written only when the values differ from what is stored.
                    if (work_dir() != dir) Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_work_dir, dir, RegistryValueKind.String);
                    if (_read_reg(Program.reg_log_file) != textBoxLogFile.Text) Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_log_file, textBoxLogFile.Text, RegistryValueKind.String);
                }
                catch (Exception ex) { Err(ex); return; }
                statusToolStripSplitButton.Image = cash_server.Properties.Resources.PlayHS;
                scanning = true;
                statusToolStripSplitButton.Text = "Started";
                log_add("(Start)", "");
                fsw_list.Add(create_fsw(dir, filter));
                // Polls every 2000 ms (the designer interval) for files the watcher missed or that
                // were already there at start.
                timerLostFiles.Enabled = true;
            }
            enable_controls();
        }
        ServerFileWatcher create_fsw(String path, String pattern)
        {
            ServerFileWatcher fsw = new ServerFileWatcher();        // File System Watcher 
            fsw.Path = path;                                        // Путь  
            fsw.Filter = pattern;                                   // Фильтр файлов
            // Setting SynchronizingObject to the form raises events on the UI thread, so handlers
            // can touch controls and busy_processing without locks.
            fsw.SynchronizingObject = this;
            // One file can raise several Changed and Created events. Once the file has been moved,
            // the File.Exists checks make the later events do nothing.
            fsw.NotifyFilter = NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite;
            fsw.Changed += new FileSystemEventHandler(file_system_event);
            fsw.Created += new FileSystemEventHandler(file_system_event);
            fsw.EnableRaisingEvents = true;                         // активация FSW
            return fsw;
        }
        /// <summary>
        /// The timer is paused while the event is handled and then set back to its earlier state.
        /// Exceptions are discarded, so a failing event does not stop the watcher.
        /// </summary>
        void file_system_event(object sender, FileSystemEventArgs e)
        {
            if (scanning)
            {
                bool last = timerLostFiles.Enabled;
                timerLostFiles.Enabled = false;
                try
                {
                    // Only an exact ServerFileWatcher sender, and only a file that still exists,
                    // is processed.
                    if (sender.GetType() == typeof(ServerFileWatcher) && File.Exists(e.FullPath)) process_file(e.FullPath);
                }
                catch { }
                timerLostFiles.Enabled = last;
            }
        }
        /// <summary>
        /// Adds a "Processing..." row and checks that the file can be opened. Then runs the program
        /// with the quoted path, using the file's folder as working directory, and waits for it to
        /// exit. Exit code 0 moves the file to the ok folder. Other codes move it to the error
        /// folder or, for starred messages, ask the user. Retry repeats the loop.
        /// </summary>
        void process_file(String file)
        {
            if (busy_processing || !scanning) return;
            busy_processing = true;
            DataGridViewRow log = log_add(file, "Processing...");
            try
            {
                // An earlier event may already have moved the file. The row is kept and saved with
                // its "Processing..." status.
                if (!File.Exists(file))
                {
                    save_log();
                    busy_processing = false;
                    return;
                }
                try
                {
                    // Opening with FileShare.Read fails while another process still holds write
                    // access. The row is then removed, and the file waits for a later event or
                    // tick.
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read)) { }
                }
                catch (Exception)
                {
                    dataGridView1.Rows.Remove(log);
                    busy_processing = false;
                    return;
                }

                bool retry;
                do
                {
                    retry = false;
                    ProcessStartInfo info = new ProcessStartInfo();
                    StringBuilder output = new StringBuilder(512);  // Переменная для значения полученного из INI файла
                    Program.GetPrivateProfileString("setup", "output", "", output, (UInt32)output.Capacity, Program.zfpcash_ini);

                    info.FileName = Application.StartupPath + "\\" + Program.zfpcash_exe;
                    info.WorkingDirectory = Path.GetDirectoryName(file);
                    info.Arguments = "\"" + file + "\"";

                    // Lets the new row paint before WaitForExit blocks the UI thread for the whole
                    // run.
                    Application.DoEvents();
                    Process proc = Process.Start(info);
                    proc.WaitForExit();
                    int exit_code = proc.ExitCode;
                    proc.Dispose();
                    if (exit_code == 0)
                    {
                        String dir = Path.GetDirectoryName(file) + "\\" + Program.dir_ok;
                        // The name gets a 17-digit timestamp: "a.inp" becomes
                        // "ok\a_<yyyyMMddHHmmssfff>.inp".
                        String file2 = String.Format("{0}\\{1}_{2:yyyyMMddHHmmssfff}{3}", dir, Path.GetFileNameWithoutExtension(file), DateTime.Now, Path.GetExtension(file));
                        File.Move(file, file2);
                        log.Cells[col_status.Name].Value = "OK";
                    }
                    else
                    {
                        // A leading '*' (entries 1 and 3) marks errors where the user chooses
                        // Abort, Retry or Ignore.
                        String[] list = new String[] { "OK",
                            "*I/O Error. The fiscal device is turned off or disconnected.",
                            "Invalid command",
                            "*Cannot open serial port",
                            "No such device",
                            "Bad command syntax",
                            "File not found",
                            "Invalid input file structure",
                            "Undefined error" };
                        // The exit code indexes the message table, so code 0 is never used here.
                        // Negative codes and codes past the end of the table are shown as the raw number.
                        String msg = (exit_code >= 0 && exit_code < list.Length) ? list[exit_code] : "ExitCode = " + exit_code.ToString();
                        String dir_move = Path.GetDirectoryName(file) + "\\" + Program.dir_err;
                        // Separator between base name and timestamp; Ignore changes it to "~".
                        String ignore = "_";
                        if (msg[0] == '*')
                        {
                            // Интерфейсная ошибка
                            restore_window();
                            this.BringToFront();
                            Application.DoEvents();
                            this.Activate();
                            Application.DoEvents();
                            switch (MessageBox.Show(msg.TrimStart('*'), this.Text, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question))
                            {
                                case DialogResult.Abort:
                                    // An empty target leaves the file in the work directory, and
                                    // scanning stops.
                                    dir_move = "";
                                    stop_scan();
                                    break;
                                case DialogResult.Retry:
                                    retry = true;
                                    // continue in a do-while jumps to the while check, which sees
                                    // retry true and runs the program again.
                                    continue;
                                case DialogResult.Ignore:
                                    // Ignore moves the file to the retry folder and writes its
                                    // lines, with placeholders filled in, to the input file
                                    // itself. If setup/useoutput is above 0, they go to
                                    // setup/output instead, resolved against the file's folder
                                    // when it has no backslash.
                                    dir_move = Path.GetDirectoryName(file) + "\\" + Program.dir_retry;
                                    retryToolStripDropDownButton.Visible = true;
                                    String[] lines = File.ReadAllLines(file);
                                    String write = file;
                                    StringBuilder fmn = new StringBuilder(512);
                                    Program.GetPrivateProfileString("setup", "fmnumber", "", fmn, (UInt32)fmn.Capacity, Program.zfpcash_ini);
                                    String fmnumber = fmn.ToString();
                                    if (Program.GetPrivateProfileInt("setup", "useoutput", 0, Program.zfpcash_ini) > 0)
                                    {
                                        Program.GetPrivateProfileString("setup", "output", "", fmn, (UInt32)fmn.Capacity, Program.zfpcash_ini);
                                        write = fmn.ToString();
                                        if (write.IndexOf('\\') == -1)
                                            write = Path.GetDirectoryName(file) + "\\" + write;
                                    }
                                    // An fmnumber value that is not exactly 6 characters is
                                    // replaced by the fixed value.
                                    if (fmnumber.Length != 6) fmnumber = "123456";
                                    for (int x = 0; x < lines.Length; x++)
                                    {
                                        lines[x] = lines[x].Replace("______,_,__", String.Format("{0},{1},Ok", fmnumber, (x + 1) % 10));
                                    }
                                    File.WriteAllLines(write, lines);
                                    ignore = "~";
                                    msg = "Ignored> " + msg.TrimStart('*');
                                    break;
                                default:
                                    break;
                            }
                        }

                        if (dir_move.Length > 0)
                        {
                            // Format order is base name, separator, timestamp, extension: "a.inp"
                            // ignored becomes "retry\a~<timestamp>.inp".
                            String file2 = String.Format("{0}\\{1}{4}{2:yyyyMMddHHmmssfff}{3}", dir_move, Path.GetFileNameWithoutExtension(file), DateTime.Now, Path.GetExtension(file), ignore);
                            // A file sent back from the retry folder already carries
                            // "~<timestamp>". Processing "a~T1.inp" again gives a base name like
                            // "a~T1_T2" (37 characters). Removing 18 characters from the first "~"
                            // (the "~" plus 17 digits) leaves "a_T2".
                            if (Path.GetFileNameWithoutExtension(file2).Length > 34)
                            {
                                int p = file2.IndexOf("~", Path.GetDirectoryName(file2).Length);
                                if (p != -1 && p < file2.Length && file2[p + 1] == '2') file2 = file2.Remove(p, 18);
                            }
                            File.Move(file, file2);
                        }

                        log.Cells[col_status.Name].Value = msg.TrimStart('*');
                        // The Tag holds the message for the double-click box. The balloon shows
                        // only while the tray icon is visible, that is while the window is hidden.
                        log.Cells[col_status.Name].Tag = log.Cells[col_status.Name].Value;
                        if (notifyIcon1.Visible) notifyIcon1.ShowBalloonTip(Program.systray_timeout, this.Text, msg.TrimStart('*'), ToolTipIcon.Error);
                    }
                } while (retry);
            }
            catch (Exception ex)
            {
                // An unexpected failure, such as a missing program or a name clash on move, stops
                // scanning and shows the message in the row.
                log.Cells[col_status.Name].Value = ex.Message;
                stop_scan();
            }
            // Runs after every file, so each result reaches the log file immediately.
            save_log();
            busy_processing = false;
        }
        /// <summary>
        /// The time Tag keeps the DateTime for log formatting, and the file Tag keeps the full
        /// path. The oldest row is dropped once the count exceeds Program.log_limit. The grid
        /// scrolls to the new row only while scanning.
        /// </summary>
        DataGridViewRow log_add(String file, String status)
        {
            DateTime time = DateTime.Now;
            DataGridViewRow log = dataGridView1.Rows[dataGridView1.Rows.Add()];
            log.Cells[col_time.Name].Value = time;
            log.Cells[col_time.Name].Tag = time;
            log.Cells[col_file.Name].Value = Path.GetFileName(file);
            log.Cells[col_file.Name].Tag = file;
            log.Cells[col_status.Name].Value = status;
            if (dataGridView1.Rows.Count > Program.log_limit) dataGridView1.Rows.RemoveAt(0);
            if (scanning)
            {
                dataGridView1.CurrentCell = log.Cells[col_file.Name];
                if (!dataGridView1.CurrentCell.Displayed) dataGridView1.FirstDisplayedCell = dataGridView1.CurrentCell;
            }
            return log;
        }
        /// <summary>
        /// Appends every row whose Tag is null and then sets Tag to 1, so each row is written once
        /// across calls. A line is the sortable "s" time, a tab, the full path, a tab and the
        /// status, encoded in UTF-8. If the path is blank or writing fails, rows stay unmarked and
        /// are tried again on the next call.
        /// </summary>
        void save_log()
        {
            String filepath = textBoxLogFile.Text;
            if (filepath.Trim().Length > 0)
            {
                try
                {
                    using (FileStream stream = new FileStream(filepath, FileMode.Append, FileAccess.Write, FileShare.Read))
                    {
                        for (int r = 0; r < dataGridView1.Rows.Count; r++)
                        {
                            DataGridViewRow log = dataGridView1.Rows[r];
                            if (!log.IsNewRow && log.Tag == null)
                            {
                                String txt = String.Format(CultureInfo.InvariantCulture, "{0:s}\t{1}\t{2}\r\n", log.Cells[col_time.Name].Tag, log.Cells[col_file.Name].Tag, log.Cells[col_status.Name].Value);
                                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(txt);
                                stream.Write(bytes, 0, bytes.Length);
                                log.Tag = 1;
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion
        #region EVENTS
        private void buttonWorkDir_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textBoxWorkDir.Text;
            folderBrowserDialog1.Description = labelWorkDir.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxWorkDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            start_scan();
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stop_scan();
        }

        private void statusToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            if (!scanning) start_scan(); else stop_scan();
        }

        private void timerLostFiles_Tick(object sender, EventArgs e)
        {
            if (scanning)
            {
                try
                {
                    // Reads the textbox as typed, which start_scan has already saved.
                    String[] files = Directory.GetFiles(textBoxWorkDir.Text, filter, SearchOption.TopDirectoryOnly);
                    foreach (String file in files)
                    {
                        // Windows pattern matching lets "*.inp" also match names like "x.inpx", so
                        // the extension is compared again, ignoring case. Files run one after
                        // another on this thread.
                        if (Path.GetExtension(file).ToLower() == Path.GetExtension(filter.ToLower())) process_file(file);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Ticks the menu item that matches the current state.
        /// </summary>
        private void statusToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            startToolStripMenuItem.Checked = scanning;
            stopToolStripMenuItem.Checked = !scanning;
        }

        /// <summary>
        /// Starts the same program with no arguments. A right click instead opens the program's
        /// folder (see the MouseUp handler).
        /// </summary>
        private void setupToolStripDropDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                String exe = Application.StartupPath + "\\" + Program.zfpcash_exe;
                if (!File.Exists(exe)) throw new Exception(String.Format("Missing file: {0}", exe));
                Process.Start(exe);
            }
            catch (Exception ex) { Err(ex); }
        }

        /// <summary>
        /// Shows the clicked cell's Tag: the full path for the file column, the time, or an error
        /// message. Status cells of OK rows have no Tag, and header clicks have index -1.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dataGridView1[e.ColumnIndex, e.RowIndex].Tag != null)
                MessageBox.Show(dataGridView1[e.ColumnIndex, e.RowIndex].Tag.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// process_file also calls this before an error prompt. Hiding the tray icon lets
        /// show_systray hide the window again on the next minimize.
        /// </summary>
        public void restore_window()
        {
            if (!this.Visible || (WindowState == FormWindowState.Minimized))
            {
                this.Show();
                WindowState = FormWindowState.Normal;
                notifyIcon1.Visible = false;
            }
        }
        void show_systray()
        {
            // The window hides to the tray only while scanning. A paused server stays visible on
            // the taskbar. While the tray icon shows, restore_window is bringing the window back:
            // under Mono its Show raises Resize while still minimized, which must not hide it again.
            if (WindowState == FormWindowState.Minimized && checkBoxSystray.Checked && scanning && !notifyIcon1.Visible)
            {
                notifyIcon1.Visible = true;
                this.Hide();
            }
        }
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            restore_window();
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            show_systray();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void restoreWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restore_window();
        }

        private void buttonLog_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = textBoxLogFile.Text;
            saveFileDialog1.Title = labelLogFile.Text;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxLogFile.Text = saveFileDialog1.FileName;
            }
        }

        private void checkBoxSystray_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as DWord 1 or 0. The constructor compares the value's text with "1".
            if(!init_form)Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_systray, checkBoxSystray.Checked ? 1 : 0, RegistryValueKind.DWord);
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Written before stop_scan clears the flag, so the next launch resumes scanning. The
            // tray menu's Exit also reaches this handler through Close.
            Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_running, scanning ? 1 : 0, RegistryValueKind.DWord);
            if (scanning) stop_scan();
            save_log();
        }

        private void setupToolStripDropDownButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    Process.Start("explorer.exe", String.Format("\"{0}\"", Application.StartupPath));
                }
                catch { }
            }
        }

        private void buttonWorkDir_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                String dir = textBoxWorkDir.Text;
                // Explorer opens only for an existing, non-empty path; a failure to launch it is
                // ignored.
                if (dir.Length > 0 && Directory.Exists(dir))
                {
                    try
                    {
                        Process.Start("explorer.exe", String.Format("\"{0}\"", dir));
                    }
                    catch { }
                }
            }
        }

        private void retryToolStripDropDownButton_Click(object sender, EventArgs e)
        {
            // The button stays visible if any move failed.
            retryToolStripDropDownButton.Visible = retry_files(true);
        }
        #endregion
    }
}
