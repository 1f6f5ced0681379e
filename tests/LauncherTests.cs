/*
 * End-to-end tests that start the launcher through stubs/start.sh in one temporary run folder, in
 * a fixed order, each building on the files and log the earlier tests left. Sh writes each step to
 * step.sh and runs it with the run folder and a free port in its environment, under Xvfb when
 * windows must be inspected. Results come from IDE1's args.txt, server.log, the saved
 * IDEVersion.xml and the X window tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GarroTix;
using NUnit.Framework;

namespace GarroTix.Tests
{
    /// <summary>
    /// The launcher's jobs, started as a user starts it (stubs/start.sh), one run folder in order.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class LauncherTests
    {
        /// <summary>
        /// Four folders up from the test output folder is taken as the repository root.
        /// </summary>
        private static readonly string Repo = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", ".."));
        private string run;
        private string port;

        private string App(string file) { return Path.Combine(run, "app", file); }

        /// <summary>
        /// blueprint.exe appends one line of its arguments per start, so each line is one IDE
        /// start; no file means none yet.
        /// </summary>
        private string[] IdeStarts() { return File.Exists(App("IDE1/args.txt")) ? File.ReadAllLines(App("IDE1/args.txt")) : new string[0]; }

        /// <summary>Runs a shell script (under Xvfb when asked) in the run folder and returns its output.</summary>
        private string Sh(string script, bool xvfb = false)
        {
            File.WriteAllText(Path.Combine(run, "step.sh"), script);
            ProcessStartInfo info = new ProcessStartInfo(xvfb ? "xvfb-run" : "/bin/sh", (xvfb ? "-a sh " : "") + "step.sh");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = run;
            info.EnvironmentVariables["GARROTIX_RUN"] = run;
            info.EnvironmentVariables["GARROTIX_PORT"] = port;
            // Without the inherited DISPLAY, only steps under xvfb-run get a display, the one it
            // sets.
            info.EnvironmentVariables.Remove("DISPLAY");
            using (Process process = Process.Start(info))
            {
                // Output is read asynchronously before waiting so a full pipe cannot stall the
                // step.
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    Assert.Fail("still running: " + script);
                }
                Assert.That(process.ExitCode, Is.EqualTo(0), script + "\n" + output.Result);
                return output.Result;
            }
        }

        [OneTimeSetUp]
        public void CreateRunFolder()
        {
            run = Path.Combine(Path.GetTempPath(), "garrotix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(run);
            // Port 0 lets the system pick a free port, released at once so the scripts can bind
            // it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
        }

        [OneTimeTearDown]
        public void DeleteRunFolder()
        {
            Directory.Delete(run, true);
        }

        [Test, Order(1)]
        public void FirstStartInstallsFrameworkUpdatesAndStartsTheIdeOnce()
        {
            Sh(Repo + "/stubs/start.sh -user tom");

            Assert.That(IdeStarts(), Is.EqualTo(new[] { "-user tom" }));
            string log = File.ReadAllText(Path.Combine(run, "server.log"));
            StringAssert.Contains("GET /blueprint/update/down?modelName=framework&version=1 ", log);
            StringAssert.Contains("GET /blueprint/update/down?modelName=pcide&version=2 ", log);
            // The installer's key in Mono's file-backed registry under the run's home.
            Assert.That(Directory.Exists(Path.Combine(run, "home/.mono/registry/LocalMachine/software/microsoft/net framework setup/ndp/v4/full")));
            Assert.That(File.Exists(Path.Combine(run, "home/blueprint/IDE1/blueprint.exe")));
            IDEObject saved = (IDEObject)StaticFunction.LoadFromXml(App("Config/IDEVersion.xml"), typeof(IDEObject));
            Assert.That(saved.objIDE[0].fltVersion, Is.EqualTo(2f));
        }

        [Test, Order(2)]
        public void SecondStartIsUpToDateAndStartsTheIdeWithoutDownloading()
        {
            Sh(Repo + "/stubs/start.sh again");

            Assert.That(IdeStarts(), Is.EqualTo(new[] { "-user tom", "again" }));
            string log = File.ReadAllText(Path.Combine(run, "server.log"));
            StringAssert.Contains("POST /blueprint/update/checkNewVersion?modelName=pcide&version=2 ", log);
            // server.log must hold only this start's requests, or the first test's downloads would
            // match.
            StringAssert.DoesNotContain("GET ", log);
        }

        [Test, Order(3)]
        public void RunningBlueprintIsSurfacedAndTheLauncherCloses()
        {
            // Mono copied as other/Blueprint runs the IDE; its 蓝图 window is found, its id cut
            // before the first quote, and unmapped before the launcher starts.
            string output = Sh("mkdir -p other && cp /usr/bin/mono-sgen other/Blueprint && cp pack/blueprint.exe other/\n" +
                "other/Blueprint other/blueprint.exe 2>/dev/null &\n" +
                "until id=$(xwininfo -root -tree | grep -o '^ *0x[0-9a-f]* \"蓝图\"'); do sleep 0.2; done\n" +
                "id=${id%%\\\"*}; xdotool windowunmap $id\n" +
                Repo + "/stubs/start.sh third >/dev/null 2>&1\n" +
                "xwininfo -id $id | grep State; kill $!; wait\n", true);

            StringAssert.Contains("IsViewable", output);
            // The copy in other/ writes args.txt there, so two lines mean the launcher started no
            // IDE.
            Assert.That(IdeStarts(), Has.Length.EqualTo(2));
            StringAssert.DoesNotContain("/update/", File.ReadAllText(Path.Combine(run, "server.log")));
        }

        [Test, Order(4)]
        public void ServerFailuresKeepTheInstalledIde()
        {
            // Counts windows named OK in the X tree, one per message box shown.
            string boxes = "boxes() { xwininfo -root -tree | grep -c '\"OK\"'; }\n";
            // Server unreachable: Request's message box is the only one and the IDE stays.
            string output = Sh(boxes + "HOME=$PWD/home MONO_REGISTRY_PATH=$PWD/home/.mono/registry MONO_IOMAP=all mono app/GarroTix.exe &\n" +
                "until [ $(boxes) = 1 ]; do sleep 0.2; done; xdotool key Return; sleep 3; echo boxes=$(boxes); kill $!\n", true);
            // No box is left three seconds after dismissing the first, so no second message
            // followed.
            StringAssert.Contains("boxes=0", output);
            Assert.That(File.Exists(App("IDE1/blueprint.exe")));

            // A newer version whose download fails: the IDE is still there when the failure is shown.
            output = Sh(boxes + "ln -s missing served/pcide/4.zip\n" + Repo + "/stubs/start.sh >/dev/null 2>&1 &\n" +
                "until [ $(boxes) = 1 ]; do sleep 0.2; done; ls app/IDE1; xdotool key Return; wait $!; rm served/pcide/4.zip\n", true);
            // Listed while the failure box is up, blueprint.exe shows the old IDE outlived the
            // failed download of the dangling 4.zip.
            StringAssert.Contains("blueprint.exe", output);
        }

        [Test, Order(5)]
        public void EachFlaggedItemIsChecked()
        {
            // The exact-text replace relies on the serializer's attribute order; a mismatch would
            // leave the file as it was.
            File.WriteAllText(App("Config/IDEVersion.xml"), File.ReadAllText(App("Config/IDEVersion.xml")).Replace("name=\"2\" version=\"1\" flag=\"false\"", "name=\"2\" version=\"1\" flag=\"true\""));
            Sh(Repo + "/stubs/start.sh fifth");

            // Only fifth is expected, so IDE1's earlier args.txt lines are gone after this start.
            Assert.That(IdeStarts(), Is.EqualTo(new[] { "fifth" }));
            IDEObject saved = (IDEObject)StaticFunction.LoadFromXml(App("Config/IDEVersion.xml"), typeof(IDEObject));
            Assert.That(saved.objIDE[1].fltVersion, Is.EqualTo(2f));
        }
    }
}
