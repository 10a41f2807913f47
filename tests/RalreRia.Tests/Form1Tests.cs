/*
 * The window's jobs through the running Form1: its start, the grid with each add-on's status and
 * the upgrade of the stale one, and the Launch button.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BMSCommon;
using Xunit;

namespace RalreRia.Tests
{
    /// <summary>
    /// These tests drive the shared Form1 that AppFixture starts, reading and clicking it only
    /// through OnUi so every access runs on the window's own thread. The grid tests first call
    /// WaitSettled, which polls until every row reads "Installed" and notes along the way whether
    /// the progress bar was visible. The checks then cover the listed rows, the files left in each
    /// add-on's folder, and what a click on Launch starts.
    /// </summary>
    [Collection("App")]
    public class Form1Tests
    {
        private readonly AppFixture app;
        private readonly string sExt = Path.Combine(Common.GetHomePath(), "Extensions");

        public Form1Tests(AppFixture fixture)
        {
            app = fixture;
        }

        [Fact]
        public void StartsWithTitleAndIcon()
        {
            Assert.Equal("JallaNex Extensions v1.41", app.OnUi(() => app.Form.Text));
            Assert.Equal(16, app.OnUi(() => app.Form.Icon.Width));
        }

        [Fact]
        public void ListsAddOnsAndUpgradesTheStaleOne()
        {
            app.WaitSettled();
            var rows = app.OnUi(() => app.Grid.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells["ModuleName"].Value, r.Cells["Version"].Value, r.Cells["Status"].Value, r.Cells["Launch"].Value,
                    r.Cells["Launch"] is DataGridViewButtonCell)).ToList());
            // Versions come from the fixture's Entry as "1." plus the name's length, so Alpha
            // gives 1.5 and Beta 1.4; JallaNexRDP is in the list but must get no row.
            Assert.Equal(new[] { "Alpha|1.5|Installed|Launch|True", "Beta|1.4|Installed|Launch|True" }, rows);
            // This flag is only set if the bar was visible at one of WaitSettled's polls.
            Assert.True(app.SawProgress);
            // The fixture's CellValueChanged handler sets this when any cell changes on a thread
            // other than the UI thread.
            Assert.False(app.SawOffUiWrite);
            // The stale text must be replaced by the "new" content from Beta's zip.
            Assert.Equal("new", File.ReadAllText(Path.Combine(sExt, "Beta", "docs", "b.txt")));
            Assert.True(File.Exists(Path.Combine(sExt, "Beta", "Beta.EXE")));
        }

        [Fact]
        public void LaunchStartsTheAddOnsExeInItsFolder()
        {
            app.WaitSettled();
            app.OnUi(() =>
            {
                int iRow = app.Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["ModuleName"].Value == "Beta").Index;
                // OnCellContentClick is not public, so reflection raises the same event a click on
                // the Launch cell would.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Grid, new object[] { new DataGridViewCellEventArgs(app.Grid.Columns["Launch"].Index, iRow) });
                return 0;
            });
            string sLaunched = Path.Combine(sExt, "Beta", "launched.txt");
            // Waits up to 300 polls of 100 ms (30 s); the file lands in Beta's folder only if the
            // EXE ran with that folder as its current directory.
            for (int i = 0; i < 300 && !File.Exists(sLaunched); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(sLaunched));
        }
    }
}
