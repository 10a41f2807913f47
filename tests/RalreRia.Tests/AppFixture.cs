/*
 * Starts one Form1 as Program does, on its own UI thread, over a temporary home folder and a
 * file:// add-on list. Form1's counters are static, so only the first Form1 in a process fills
 * its grid: every test that needs the window shares this one.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BMSCommon;
using Microsoft.CSharp;
using Xunit;

namespace RalreRia.Tests
{
    public class AppFixture
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "RalreRiaTests-" + Guid.NewGuid().ToString("N"));
        public Form1 Form;
        public bool SawProgress;
        public bool SawOffUiWrite;

        public AppFixture()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            string sExt = Path.Combine(Common.GetHomePath(), "Extensions");
            Directory.CreateDirectory(Path.Combine(sExt, "Alpha"));
            Directory.CreateDirectory(Path.Combine(sExt, "Beta", "docs"));

            // Alpha is installed already; Beta is upgraded over a stale file, and its zip holds a
            // Beta.EXE that writes launched.txt into its current directory.
            string sAlpha = Zip("Alpha", "a.txt");
            File.Copy(sAlpha, Path.Combine(sExt, "Alpha", "Alpha.zip"));
            File.WriteAllText(Path.Combine(sExt, "Beta", "docs", "b.txt"), "stale");
            var cp = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(Root, "Beta.EXE") };
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(cp,
                "class P { static void Main() { System.IO.File.WriteAllText(\"launched.txt\", \"ok\"); } }").Errors.HasErrors);
            string sList = Path.Combine(Root, "list.json");
            File.WriteAllText(sList, "[" + Entry("Alpha", sAlpha) + "," + Entry("Beta", Zip("Beta", "docs/b.txt", cp.OutputAssembly))
                + "," + Entry("JallaNexRDP", Zip("JallaNexRDP", "r.txt")) + "]");
            Environment.SetEnvironmentVariable("BBPAPI_URL", new Uri(sList).AbsoluteUri);

            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                ApplicationConfiguration.Initialize();
                Form = new Form1();
                Form.Load += (s, e) => ready.Set();
                Thread uiThread = Thread.CurrentThread;
                Grid.CellValueChanged += (s, e) => SawOffUiWrite |= Thread.CurrentThread != uiThread;
                Application.Run(Form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(30000));
        }

        public T OnUi<T>(Func<T> f) => (T)Form.Invoke(f);

        public DataGridView Grid => (DataGridView)Form.Controls["dgvExtensions"];

        /// <summary>Waits until the grid has rows and all are "Installed", noting whether the progress bar showed.</summary>
        public void WaitSettled()
        {
            for (int i = 0; i < 600; i++)
            {
                SawProgress |= OnUi(() => Form.Controls["progressBar1"].Visible);
                if (OnUi(() => Grid.Rows.Count > 0 && Grid.Rows.Cast<DataGridViewRow>().All(r => (string)r.Cells["Status"].Value == "Installed")))
                    return;
                Thread.Sleep(100);
            }
            throw new TimeoutException("The grid did not settle.");
        }

        // A zip holding one text entry whose content is "new", and optionally a file.
        private string Zip(string sName, string sEntry, string sFile = null)
        {
            string sZip = Path.Combine(Root, sName + ".zip");
            using (ZipArchive zip = ZipFile.Open(sZip, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry(sEntry).Open()))
                    w.Write("new");
                if (sFile != null)
                    zip.CreateEntryFromFile(sFile, Path.GetFileName(sFile));
            }
            return sZip;
        }

        private static string Entry(string sName, string sZip) =>
            "{\"Name\":\"" + sName + "\",\"Version\":\"1." + sName.Length + "\",\"Added\":\"2026-12-01T08:30:00\",\"Hash\":\""
            + Common.GetShaOfFile(sZip) + "\",\"URL\":\"" + new Uri(sZip).AbsoluteUri + "\"}";
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
