/*
 * Runs a Windows Forms app. Main turns on visual styles and sets auto_start when any argument is
 * -start or /start (case ignored), then runs FormMain until it closes. Program also holds registry
 * value names, folder names, tuning numbers, and helpers for reading and writing the registry and
 * for reading INI files through kernel32. NumberedDataGridView draws a 1-based row number in each
 * row header and widens the header to fit it. It starts editing on a click in a data cell, and
 * after editing a column whose format starts with 'N' it stores the text as a decimal, or null
 * when the text does not parse.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace cash_server
{    
    static class Program
    {
        //registry paths
        public const string reg_base = @"Software\Normevio\Cash_Server";
        public const string reg_work_dir = "WorkDir";
        public const string reg_log_file = "LogFile";
        public const string reg_running = "Started";
        public const string reg_systray = "MinimizeOnSystray";
		public const string reg_sn = "FactoryNumber";

        //system directories
        public static string dir_ok = "ok";
        public static string dir_err = "err";
        public static string dir_retry = "retry";

        //system const files
        public static string zfpcash_exe = "zfpcash.exe";
        /// <summary>
        /// Rebuilt on every read from the startup folder and zfpcash_exe with ".exe" swapped for
        /// ".ini", so "zfpcash.exe" gives StartupPath\zfpcash.ini.
        /// </summary>
        public static string zfpcash_ini { get { return Application.StartupPath + @"\" + zfpcash_exe.Replace(".exe", ".ini"); } }

        public static int systray_timeout = 5000;
        public static int log_limit = 1000;
        public static bool auto_start = false;

        /// <summary>
        /// The caller passes a StringBuilder with a capacity of at least nSize; the return value is
        /// the number of characters copied into it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        System.Text.StringBuilder lpReturnedString,
        uint nSize,
        string lpFileName);

        /// <summary>
        /// No CharSet is given, so strings are marshalled as ANSI; nDefault comes back when the key
        /// is not found.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        public static extern int GetPrivateProfileInt(
        string lpAppName,
        string lpKeyName,
        int nDefault,
        string lpFileName);

        /// <summary>
        /// Returns null when the key or value is missing, and also when any exception is thrown, so
        /// a null result does not tell these cases apart; callers must cast the object they get.
        /// </summary>
        public static object ReadRegistry(RegistryKey root_key, string path, string value)
        {
            try
            {
                using (RegistryKey key = root_key.OpenSubKey(path))
                {
                    if (key != null)
                        return key.GetValue(value);
                }
            }
            catch
            {
            }

            return null;
        }
        /// <summary>
        /// CreateSubKey opens the key or creates it if it is missing; unlike ReadRegistry, any
        /// exception here reaches the caller.
        /// </summary>
        public static void WriteRegistry(RegistryKey root_key, string path, string value_name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = root_key.CreateSubKey(path))
            {
                key.SetValue(value_name, value, kind);
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
           
            // Every argument is checked, arguments that do not match are ignored, and a match can
            // only set the flag to true.
            foreach(string item in args)
            {
                if (item.ToLower() == "-start" || item.ToLower() == "/start")
                {
                    auto_start = true;
                }
            }
            
            Application.Run(new FormMain());
        }
    }
    /// <summary>
    /// Adds nothing to FileSystemWatcher; the constructor only calls the base one.
    /// </summary>
    class ServerFileWatcher : FileSystemWatcher
    {
        public ServerFileWatcher()
            : base()
        {
        }
    }

        public class NumberedDataGridView : DataGridView
        {
            public NumberedDataGridView()
                :base()
            {
                AllowUserToResizeRows = false;
            }

            protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
            {
                // Skips the placeholder row for new entries and grids whose row headers are
                // hidden.
                if (!this.Rows[e.RowIndex].IsNewRow && this.RowHeadersVisible)
                {
                    // The zero-padded text is only used to measure width, so the header fits at
                    // least four digits: row 7 is measured as "0007" but drawn as "7". The width
                    // can grow and never shrinks.
                    string text = (e.RowIndex + 1).ToString();
                    while (text.Length < 4) text = "0" + text;

                    SizeF size = e.Graphics.MeasureString(text, this.DefaultCellStyle.Font);
                    if (this.RowHeadersWidth < (int)(size.Width + 20))
                        this.RowHeadersWidth = (int)(size.Width + 20);

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Far;
                    // Centres the number in the row's height; the width is the header minus 10, so
                    // the right-aligned number keeps a 10-pixel margin.
                    RectangleF bounds = new RectangleF(e.RowBounds.Location.X, e.RowBounds.Location.Y + (e.RowBounds.Height - size.Height) / 2f, RowHeadersWidth - 10, size.Height);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.DefaultCellStyle.Font, SystemBrushes.ControlText, bounds, format);
                    format.Dispose();
                }
                base.OnRowPostPaint(e);
            }

            protected override void OnCellClick(DataGridViewCellEventArgs e)
            {
                // Header clicks have index -1, so they end the edit instead of starting one.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    BeginEdit(true);
                }
                else
                {
                    EndEdit();
                }
                base.OnCellClick(e);
            }

            protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string format = this.Columns[e.ColumnIndex].DefaultCellStyle.Format;
                    // The length check guards against an empty format string; only columns with a
                    // format starting with 'N' are parsed.
                    if (format.Length > 0 && format[0] == 'N')
                    {
                        decimal num = 0;
                        // Tries the current culture first, then the invariant culture with
                        // NumberStyles.Any, which also accepts currency symbols, exponents and
                        // thousands separators.
                        if (Decimal.TryParse(this[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out num) ||
                            Decimal.TryParse(this[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out num))
                        {
                            this[e.ColumnIndex, e.RowIndex].Value = num;
                        }
                        else
                        {
                            // Empty or unparsable text clears the cell.
                            this[e.ColumnIndex, e.RowIndex].Value = null;
                        }
                    }
                }
                base.OnCellEndEdit(e);
            }
        }
    }
