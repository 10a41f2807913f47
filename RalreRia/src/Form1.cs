/*
 * Lists the add-ons returned by PinLogic.GetExtensions in a grid, marks each "Installed" or
 * "Upgrading" by checking its local zip against the published checksum, and starts an add-on's
 * executable from its Launch button. The one-second timer drives everything: its second tick fills
 * the grid, which then starts Upgrade on a new thread to download, verify and unpack the
 * "Upgrading" rows. Upgrade and the timer share the static _pbValue for progress, and the static
 * fWorking keeps passes from overlapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RalreRia.BusinessLogic;
using BMSCommon;
using BMSCommon.Model;
namespace RalreRia
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();


            // Set the ProgressBar's maximum.
               this.progressBar1.Maximum = 100;

            _frmMain = this;
        }

       
        private void LinkClicked(
   object sender,
   LinkLabelLinkClickedEventArgs e)
        {
            string sName = ((ExtensionObject)((LinkLabel)sender).Tag).Name;
        }

        private async void PopulateExtensions()
        {

            this.dgvExtensions.Rows.Clear();
            this.dgvExtensions.Columns.Clear();

            this.dgvExtensions.ReadOnly = true;
            this.dgvExtensions.RowHeadersVisible = false;
            this.dgvExtensions.AllowUserToAddRows = false;
            this.dgvExtensions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

     

            this.dgvExtensions.Columns.Add("ModuleName", "Extension Name");
            this.dgvExtensions.Columns.Add("Version", "Version");
            this.dgvExtensions.Columns.Add("Updated", "Last Updated");
            this.dgvExtensions.Columns.Add("Status", "Status");
            this.dgvExtensions.Columns.Add("Launch", "Launch");

            //set the auto sizemode
            for (int i = 0; i < this.dgvExtensions.Columns.Count; i++)
            {
                this.dgvExtensions.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            List<ExtensionObject> pins = await BBPAPI.Interface.PinLogic.GetExtensions();
            foreach (var eo in pins)
            {
                // Any extension whose lowercased name contains this literal is left out of the
                // grid, so it is never upgraded or launched from here.
                if (!eo.Name.ToLower().Contains("jallanexrdp"))
                {
                    int rowIndex = this.dgvExtensions.Rows.Add();
                    this.dgvExtensions.Rows[rowIndex].Cells["ModuleName"].Value = eo.Name;
                    this.dgvExtensions.Rows[rowIndex].Cells["Version"].Value = eo.Version;
                    this.dgvExtensions.Rows[rowIndex].Cells["Updated"].Value = eo.Added;
                
                    // A row is "Installed" only when the SHA of the zip in its module folder
                    // equals the published Hash; any mismatch marks it "Upgrading", which queues
                    // it for the pass started below.
                    string sAvailable = Logic.MatchesLocalDrive(eo) ? "Installed" : "Upgrading";
                    this.dgvExtensions.Rows[rowIndex].Cells["Status"].Value = sAvailable;
                


                    var cell = new DataGridViewButtonCell();
                    cell.Value = "Launch";
                    cell.Tag = eo;
                    this.dgvExtensions.Rows[rowIndex].Cells["Launch"] = cell;


                }

            }

            // Started only after every row exists, because Upgrade walks the grid and acts on rows
            // whose Status is "Upgrading".
            new Thread(Upgrade).Start();

        }

        private async void Upgrade()
        {
            // fWorking is set before the loop and cleared at the end, so a call arriving mid-pass
            // returns at once.
            if (fWorking)
                return;

            fWorking = true;
          
            string sZipPath = "";

            try
            {
                // This runs off the UI thread, so every use of the grid goes through Invoke.
                for (int i = 0; i < (int)this.Invoke((Func<int>)(() => this.dgvExtensions.Rows.Count)); i++)
                {
                    string sStatus = Extensions.ToStr(this.Invoke((Func<object>)(() => this.dgvExtensions.Rows[i].Cells["Status"].Value)));
                    if (sStatus == "Upgrading")
                    {

                        // A nonzero value makes the timer show the bar and count up from 10, once
                        // per tick, while the download runs.
                        _pbValue = 10;
                        Thread.Sleep(1000);

                        DataGridViewButtonCell cell = this.Invoke((Func<object>)(() => this.dgvExtensions.Rows[i].Cells["Launch"])) as DataGridViewButtonCell;
                        ExtensionObject eo = cell.Tag as ExtensionObject;
                        string sPath = Logic.GetModulePath(eo.Name);
                        
                        sZipPath = Path.Combine(sPath, eo.Name + ".zip");
                        if (File.Exists(sZipPath))
                            File.Delete(sZipPath);

                        bool fDownloaded = await BBPAPI.StorjIOReadOnly.StorjDownloadLg(eo.URL, sZipPath);
                        // A failed download only shows a message; a downloaded zip whose SHA
                        // differs from eo.Hash is deleted. Either way the row stays "Upgrading",
                        // so only a verified zip reaches extraction.
                        if (!fDownloaded)
                        {
                            MessageBox.Show("Unable to upgrade module.  Please try again later.");
                        }
                        else if (!Logic.MatchesLocalDrive(eo))
                        {
                            if (File.Exists(sZipPath))
                                File.Delete(sZipPath);
                            MessageBox.Show("Unable to upgrade module.  Please try again later.");
                        }
                        else
                        {
                            _pbValue = 50;
                            // The true argument overwrites existing files in the module folder;
                            // the bar then jumps to 99, is held for a tick, and is hidden by
                            // resetting to 0.
                            using (ZipArchive zip = ZipFile.OpenRead(sZipPath))
                                foreach (ZipArchiveEntry entry in zip.Entries.Where(x => x.Name != ""))
                                {
                                    string sDest = Path.GetFullPath(Path.Combine(sPath, entry.FullName));
                                    if (!sDest.StartsWith(Path.GetFullPath(sPath) + Path.DirectorySeparatorChar))
                                        throw new IOException("Entry is outside the module folder: " + entry.FullName);
                                    Directory.CreateDirectory(Path.GetDirectoryName(sDest));
                                    entry.ExtractToFile(sDest, true);
                                }
                            _pbValue = 99;
                            Thread.Sleep(1000);
                            _pbValue = 0;

                            this.Invoke((Action)(() => this.dgvExtensions.Rows[i].Cells["Status"].Value = "Installed"));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // One exception ends the whole pass, so rows after the failing one are not tried;
                // the partial zip is removed.
                _pbValue = 0;

                if (File.Exists(sZipPath))
                    File.Delete(sZipPath);

                MessageBox.Show("Sorry, the module could not be upgraded. (" + ex.Message + ").  Try closing the extension first, then retry the upgrade. ");
            }
            _pbValue = 0;

            fWorking = false;

        }


        private async void dgvExtensions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = this.dgvExtensions.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (c.Value == (object)"Launch")
                {
                    string sStatus = Extensions.ToStr(this.dgvExtensions.Rows[e.RowIndex].Cells["Status"].Value);
                    if (sStatus == "Upgrading")
                    {
                        MessageBox.Show("Please wait until the module is upgraded.");
                        return;
                    }

                    // Execute the file:
                    ExtensionObject eo = (ExtensionObject)c.Tag;
                    string sModulePath = Logic.GetModulePath(eo.Name);
                    string sEXE = eo.Name + ".EXE";
                    string sEXEPath = Path.Combine(sModulePath, sEXE);
                    using Process proc = new Process
                    {
                        StartInfo =
                {
                    WorkingDirectory = sModulePath,
                    UseShellExecute = true,
                    FileName = sEXEPath,
                    WindowStyle = ProcessWindowStyle.Normal
                }
                    };
                    proc.Start();
                }
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show("Unable to launch module. (" + ex.Message + ")");
            }
            catch (Exception)
            {

            }
        }



        private static Form _frmMain = null;
        /// <summary>
        /// fWorking guards Upgrade against overlapping passes; _pbValue is the progress value (0
        /// hides the bar), written by Upgrade and shown and advanced by timer1_Tick; iTicks counts
        /// timer ticks.
        /// </summary>
        static bool fWorking = false;
        static int _pbValue = 0;
        static int iTicks = 0;

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Upgrade();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            iTicks++;
            // Only the second tick, about two seconds after start, fills the grid; later ticks
            // never make iTicks equal 2 again.
            if (iTicks == 2)
            {
                Application.DoEvents();
                PopulateExtensions();
            }

            if (_pbValue == 0)
            {
                this.progressBar1.Visible = false;
            }
            else
            {
                this.progressBar1.Visible = true;
                this.progressBar1.Value = _pbValue;
                // Example: Upgrade sets 50, and the bar shows 50, 51, 52 on successive ticks; once
                // the value passes 98 it is pinned at 100, the Maximum, until Upgrade resets it to
                // 0.
                _pbValue++;
                if (_pbValue > this.progressBar1.Maximum - 2)
                {
                    _pbValue = this.progressBar1.Maximum;
                }

                Application.DoEvents();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends the whole process, including the Upgrade thread, which as a foreground thread
            // would otherwise keep it alive after the window closes.
            Environment.Exit(0);
        }
    }
}
