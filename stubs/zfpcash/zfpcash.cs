// Stand-in for the fiscal utility zfpcash.exe that cash_server runs on each sale file: there is
// no fiscal device here. It reads [setup] of zfpcash.ini beside it and answers with the exit
// codes of FormMain's message table: 0 OK, 3 cannot open serial port, 4 no such device,
// 6 file not found, 7 invalid input file structure. With no argument it prints its settings.
using System;
using System.Collections.Generic;
using System.IO;

static class Zfpcash
{
    const string placeholder = "______,_,__";

    static Dictionary<string, string> ReadSetup()
    {
        var setup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string ini = Path.ChangeExtension(typeof(Zfpcash).Assembly.Location, ".ini"), section = "";
        if (!File.Exists(ini)) return setup;
        foreach (string raw in File.ReadAllLines(ini))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.StartsWith("[")) section = line.Trim('[', ']').Trim();
            else if (eq > 0 && section.Equals("setup", StringComparison.OrdinalIgnoreCase))
                setup[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
        return setup;
    }

    static string Get(Dictionary<string, string> setup, string key)
    {
        string value;
        return setup.TryGetValue(key, out value) ? value : "";
    }

    static int Main(string[] args)
    {
        var setup = ReadSetup();
        if (args.Length == 0)
        {
            foreach (var item in setup) Console.WriteLine("{0}={1}", item.Key, item.Value);
            return 0;
        }
        string file = args[0];
        if (!File.Exists(file)) return 6;
        string port = Get(setup, "port");
        if (port.Length == 0) return 4;
        if (!File.Exists(port) && !Directory.Exists(port)) return 3;

        string[] lines = File.ReadAllLines(file);
        if (!Array.Exists(lines, line => line.Contains(placeholder))) return 7;
        string fmnumber = Get(setup, "fmnumber");
        for (int x = 0; x < lines.Length; x++)
            lines[x] = lines[x].Replace(placeholder, String.Format("{0},{1},Ok", fmnumber, (x + 1) % 10));

        string write = file, output = Get(setup, "output");
        int useoutput;
        if (int.TryParse(Get(setup, "useoutput"), out useoutput) && useoutput > 0)
            write = output.IndexOf('\\') == -1 && output.IndexOf('/') == -1 ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), output) : output;
        File.WriteAllLines(write, lines);
        return 0;
    }
}
