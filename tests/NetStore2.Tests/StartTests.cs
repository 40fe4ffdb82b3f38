/*
 * Checks the program's update at start: the build output is copied to a folder of its own, a local
 * server from stubs/server.py is started on a free port with an updates folder, and the copy runs
 * under mono with http_proxy pointed at that server. Output of both processes is gathered line by
 * line into string builders under a lock, and the server's log shows when the program has asked
 * for updates. Every launched process is recorded so the finally block kills those still running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace NetStore2.Tests
{
    /// <summary>
    /// Starts a copy of the program in a process of its own, beside a stand-in server of its own
    /// whose update folder the test fills.
    /// </summary>
    public class StartTests : AppTest
    {
        /// <summary>
        /// Written from the process's reader threads and read by Log, both under a lock on this
        /// builder.
        /// </summary>
        private readonly StringBuilder serverLog = new StringBuilder();
        private readonly List<Process> processes = new List<Process>();

        [Fact]
        public void StartRunsTheWindowAndReplacesTheProgramOnlyWithANewerBuild()
        {
            string program = Path.Combine(Temp, "program");
            Directory.CreateDirectory(program);
            // Runs a copy of the build, so replacing its exe leaves the test's own build
            // untouched.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(program, Path.GetFileName(file)));
            string exe = Path.Combine(program, "NetStore2.exe");
            byte[] original = File.ReadAllBytes(exe);
            string updates = Path.Combine(Temp, "updates");
            Directory.CreateDirectory(updates);
            int port = FreePort();
            Launch("python3", string.Format("\"{0}\" --verbose --port {1} --updates \"{2}\"", ServerScript(), port, updates), null, serverLog);
            try
            {
                Process app = Launch("mono", "\"" + exe + "\"", "http://127.0.0.1:" + port, new StringBuilder());
                // Once the server logs the update request, the pause lets the program act on the
                // empty update folder; it must still be running with its exe unchanged.
                WaitFor(() => Log().Contains("/app/update.aspx?date=20090420"));
                Thread.Sleep(1000);
                Assert.False(app.HasExited);
                app.Kill();
                Assert.Equal(original, File.ReadAllBytes(exe));

                // The test's xunit assembly is offered as the newer build, as its bytes differ
                // from the program's.
                byte[] build = File.ReadAllBytes(typeof(Assert).Assembly.Location);
                File.WriteAllBytes(Path.Combine(updates, "20100101.exe"), build);
                // Of the two files only the one named as the later build may replace the exe, and
                // the old exe is kept beside it as NetStore2.temp.
                File.WriteAllBytes(Path.Combine(updates, "20000101.exe"), original);
                app = Launch("mono", "\"" + exe + "\"", "http://127.0.0.1:" + port, new StringBuilder());
                WaitFor(() => File.ReadAllBytes(exe).SequenceEqual(build));
                app.Kill();
                Assert.Equal(original, File.ReadAllBytes(Path.Combine(program, "NetStore2.temp")));
            }
            finally
            {
                foreach (Process process in processes)
                {
                    if (!process.HasExited)
                        process.Kill();
                }
            }
        }

        private string Log()
        {
            lock (serverLog) return serverLog.ToString();
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms for about 30 seconds, with no message pumping, as no window runs
            // on this thread.
            for (int i = 0; !condition(); i++)
            {
                if (i > 300)
                    throw new TimeoutException("waited in vain");
                Thread.Sleep(100);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, released again so the server can take it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string ServerScript()
        {
            // Walks up from the test's output folder until a stubs/server.py is found.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string script = Path.Combine(dir.FullName, "stubs", "server.py");
                if (File.Exists(script))
                    return script;
            }
            throw new FileNotFoundException("stubs/server.py");
        }

        private Process Launch(string file, string arguments, string proxy, StringBuilder output)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            // Only the program gets http_proxy, so its web requests go to the server.
            if (proxy != null)
                start.EnvironmentVariables["http_proxy"] = proxy;
            Process process = Process.Start(start);
            // Lines arrive on other threads, so appends lock the builder; the null line at end of
            // stream adds an empty line.
            DataReceivedEventHandler collect = (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += collect;
            process.ErrorDataReceived += collect;
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Add(process);
            return process;
        }
    }
}
