/*
 * Runs the two launcher executables under mono and checks that each one passes its arguments to
 * the script engine. It then loads each launcher in its own AppDomain. There it checks that the
 * launcher's Resolve hook serves the control assembly from memory, although that assembly cannot
 * be found on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

public class LauncherTests {
    // The launchers' outputs, built beside this test's own: tests/bin/<configuration>/net48.
    static string Launcher(string part, string name) {
        // Trimming the trailing slash makes the walk of Parent steps start at the net48 folder
        // itself.
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
        // Four steps up from net48 pass through the configuration, bin and tests folders to the
        // root.
        string root = dir.Parent.Parent.Parent.Parent.FullName;
        // The launcher is taken from the same configuration the tests were built in.
        return Path.Combine(root, part, "bin", dir.Parent.Name, "net48", name + ".exe");
    }

    static string Run(string exe, params string[] args) {
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) {
            UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8
        };
        // A UTF-8 locale makes mono's console output match StandardOutputEncoding, so the Japanese
        // arguments come back intact.
        start.EnvironmentVariables["LANG"] = "C.UTF-8";
        using (Process p = Process.Start(start)) {
            // All output is read before waiting, so a full pipe cannot block the child while the
            // test waits for it to exit.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return output.Trim();
        }
    }

    [Theory]
    [InlineData("001_part", "updater")]
    [InlineData("003_part", "word_receipt")]
    public void MainRunsTheEngineWithTheArguments(string part, string name) {
        // The expected text is the line the engine prints with the two arguments joined by a
        // space.
        Assert.Equal("ScriptEngine stand-in, arguments: 一 二", Run(Launcher(part, name), "一", "二"));
    }

    const string ControlName = "brirevoControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

    /// <summary>
    /// Runs inside the other domain through DoCallBack, taking its input from domain data and
    /// handing results back the same way.
    /// </summary>
    static void LoadControl() {
        AppDomain domain = AppDomain.CurrentDomain;
        Type main = Assembly.LoadFrom((string)domain.GetData("exe")).GetType("MainClass");
        // Forces MainClass's static constructor to run before the load below.
        RuntimeHelpers.RunClassConstructor(main.TypeHandle);
        Assembly control = Assembly.Load(ControlName);
        // Mono may answer from the assemblies already loaded, so the hook is also asked itself.
        MethodInfo resolve = main.GetMethod("Resolve", BindingFlags.NonPublic | BindingFlags.Static);
        // The test passes only if the hook returns the very assembly object that Assembly.Load
        // gave.
        domain.SetData("served", (Assembly)resolve.Invoke(null, new object[] { null, new ResolveEventArgs(ControlName) }) == control);
        domain.SetData("name", control.FullName);
        domain.SetData("location", control.Location);
    }

    [Theory]
    [InlineData("001_part", "updater")]
    [InlineData("003_part", "word_receipt")]
    public void ResolveServesTheEmbeddedCopies(string part, string name) {
        // In the test's own domain the assembly is not found, so a later successful load can only
        // come through the launcher.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load(ControlName));
        // The child domain reuses the current setup so that it can find the test assemblies.
        AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
        try {
            domain.SetData("exe", Launcher(part, name));
            domain.DoCallBack(LoadControl);
            Assert.Equal(ControlName, domain.GetData("name"));
            Assert.Equal(true, domain.GetData("served"));
            // An empty Location shows that the assembly was loaded from bytes rather than from a
            // file.
            Assert.Equal("", domain.GetData("location"));
        } finally {
            // Unloading in finally keeps the launcher's assemblies out of the test process even
            // when an assertion fails.
            AppDomain.Unload(domain);
        }
    }
}
