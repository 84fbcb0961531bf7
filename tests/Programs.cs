/*
 * Finds the suite's root folder, builds paths to the built programs under it, and starts them
 * under mono with all three standard streams redirected. Start merges stdout and stderr lines into
 * a StringBuilder that the caller passes in. Output events arrive on background threads, so every
 * reader locks that same builder. Run writes a whole script to a program and returns everything it
 * printed. WaitFor polls a live builder for a marker line before a test goes on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>Starts the suite's programs under Mono, as the README's commands do.</summary>
    public static class Programs
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test assembly's folder until one holds the solution file.
            while (!File.Exists(Path.Combine(dir, "WindowsPhoneSuite.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static string Exe(string project, string name)
        {
            // For example, Exe("stubs/FeedServer", "FeedServer") gives
            // Root/stubs/FeedServer/bin/Debug/net48/FeedServer.exe.
            return Path.Combine(Root, project, "bin", "Debug", "net48", name + ".exe");
        }

        /// <summary>Starts an exe with its standard input open; output collects in the builder.</summary>
        public static Process Start(string exe, string args, StringBuilder output, string proxy = null, string culture = null)
        {
            // The exe path is quoted so a path with spaces stays one argument; args are appended
            // as given.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Root
            };
            // Sends Trace and Debug output to stdout, where it is captured with the rest.
            info.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Out";
            // Drops any inherited proxy, so a child only uses one when the caller passes it.
            info.EnvironmentVariables.Remove("http_proxy");
            if (proxy != null) info.EnvironmentVariables["http_proxy"] = proxy;
            if (culture != null) info.EnvironmentVariables["LC_ALL"] = culture;
            var process = new Process { StartInfo = info };
            // A null Data marks the end of a stream. The lock is needed because both streams raise
            // events at the same time.
            DataReceivedEventHandler collect = (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += collect;
            process.ErrorDataReceived += collect;
            process.Start();
            // Asynchronous reading can only begin after Start.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>Runs an exe with a script of typed commands and returns what it printed.</summary>
        public static string Run(string exe, string script, string proxy = null, string culture = null)
        {
            var output = new StringBuilder();
            using (Process process = Start(exe, "", output, proxy, culture))
            {
                process.StandardInput.Write(script);
                // Closing input marks the end of the script.
                process.StandardInput.Close();
                if (!process.WaitForExit(60000)) process.Kill();
                // After a kill, or after a normal exit, this unbounded wait also lets the
                // redirected streams drain, so the builder is complete when it is read.
                process.WaitForExit();
                lock (output) return output.ToString();
            }
        }

        /// <summary>Waits until the output holds the text, or a time-out passes.</summary>
        public static void WaitFor(StringBuilder output, string text)
        {
            var watch = Stopwatch.StartNew();
            // On time-out it returns silently, so the caller's later assertions are what fail.
            while (watch.ElapsedMilliseconds < 20000)
            {
                lock (output) if (output.ToString().Contains(text)) return;
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
