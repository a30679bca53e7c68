/*
 * Shows an event log in a grid. On the first timer tick it lists the *.log files in a shared data
 * folder and selects the one passed to the constructor, and selecting a file parses it line by
 * line into blEvents, which the grid is bound to. Turning the filter on copies the matching events
 * into blEventsF and binds the grid to that list. Turning it off, or refreshing, binds the grid
 * back to blEvents and reloads the selected file from disk. Rows are coloured as they are added,
 * based on the alarm flag and the event text.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;

namespace SelvaVan
{
    public partial class frmReport : Form
    {
        /// <summary>
        /// Path given at construction. It is used to preselect that file in cmbFiles and to keep
        /// the erase button disabled while that file is selected.
        /// </summary>
        string filePath;

        /// <summary>
        /// All events of the currently loaded file. The grid is bound to this list except while the
        /// filter is on.
        /// </summary>
        public BindingList<Test.clEvent> blEvents = new BindingList<Test.clEvent>();
        /// <summary>
        /// Filtered view. It is replaced by a new list each time the filter is turned on.
        /// </summary>
        public BindingList<Test.clEvent> blEventsF = new BindingList<Test.clEvent>();
        
        public frmReport(string path)
        {
            InitializeComponent();
            // With auto-generation off, only the five columns added below appear, and each one is
            // bound through its DataPropertyName.
            dgvEvent.AutoGenerateColumns = false;
            dgvEvent.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvEvent.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            
            // с РР
            dgvEvent.Columns.Add("RR", "РР");
            dgvEvent.Columns["RR"].ReadOnly = true;
            dgvEvent.Columns["RR"].DataPropertyName = "RR";
            dgvEvent.Columns["RR"].FillWeight = 7f;
            dgvEvent.Columns["RR"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // с АС
            dgvEvent.Columns.Add("AS", "АС");
            dgvEvent.Columns["AS"].ReadOnly = true;
            dgvEvent.Columns["AS"].DataPropertyName = "AS";
            dgvEvent.Columns["AS"].FillWeight = 7f;
            dgvEvent.Columns["AS"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // описание события
            dgvEvent.Columns.Add("Event", "Событие");
            dgvEvent.Columns["Event"].ReadOnly = true;
            dgvEvent.Columns["Event"].DataPropertyName = "Event";
            dgvEvent.Columns["Event"].FillWeight = 50f;
            dgvEvent.Columns["Event"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // дата время
            dgvEvent.Columns.Add("Date", "Дата время");
            dgvEvent.Columns["Date"].ReadOnly = true;
            dgvEvent.Columns["Date"].DataPropertyName = "Date";
            dgvEvent.Columns["Date"].FillWeight = 20f;
            dgvEvent.Columns["Date"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // тревога
            dgvEvent.Columns.Add("Alarm", "Тревога");
            dgvEvent.Columns["Alarm"].ReadOnly = true;
            dgvEvent.Columns["Alarm"].DataPropertyName = "Alarm";
            dgvEvent.Columns["Alarm"].FillWeight = 1f;
            dgvEvent.Columns["Alarm"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The Alarm column stays in the grid while hidden, because dgvEvent_RowsAdded reads it
            // by index 4.
            dgvEvent.Columns["Alarm"].Visible = false;

            dgvEvent.RowHeadersVisible = false;
            dgvEvent.DataSource = null;
            dgvEvent.DataSource = blEvents;                

            filePath = path;        
        }

        /// <summary>
        /// Fields are split on ';' with empty entries dropped, so an empty field shifts the later
        /// ones left. Lines with fewer than four fields are skipped. For example, "РР-01;АС-02;A,
        /// B;d;True" yields RR "РР-01", AS "АС-02", event text "A" and "B" on separate lines, date
        /// "d" and alarm true, and adds "A" and "B" to cmbEvent.
        /// </summary>
        private void LoadLog(string path)
        {
            blEvents.Clear();
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader reader = new StreamReader(stream);
            // Index 0 ("По всем") is the entry that IsFiltr treats as "any event".
            cmbEvent.Items.Clear();
            cmbEvent.Items.Add("По всем");
            lblRecCount.Text = "Загрузка записей из файла. Ждите...";
            // Disabled because Application.DoEvents below processes user input while the file is
            // still loading.
            groupBox1.Enabled = false;
            int timeout = 0;
            while (!reader.EndOfStream)
            {
                timeout++;
                string line = "";
                line = reader.ReadLine();
                // разбор строки
                string[] temp = line.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (temp.Length >= 4)
                {
                    string[] msgs = temp[2].Split(new string[] { ",  " }, StringSplitOptions.RemoveEmptyEntries);
                    bool alarm = false;
                    if (temp.Length > 4)
                    {
                        // bool.Parse throws a FormatException unless the fifth field is "True" or
                        // "False", ignoring case and surrounding whitespace.
                        alarm = bool.Parse(temp[4]);
                    }
                    blEvents.Add(new Test.clEvent(0, temp[0], temp[1], temp[2].Replace(",  ", Environment.NewLine), temp[3], alarm));
                    foreach (string str in msgs)
                    {
                        if (!cmbEvent.Items.Contains(str))
                        {
                            cmbEvent.Items.Add(str);
                        }
                    }

                    if (timeout == 10)
                    {
                        timeout = 0;
                        Application.DoEvents();
                    }
                }
            }
            reader.Close();
            stream.Close();
            cmbEvent.SelectedIndex = 0;
            // Grid rows mirror blEvents here, since the grid is bound to it and user-added rows
            // are off.
            lblRecCount.Text = "Количество записей : " + dgvEvent.Rows.Count;
            groupBox1.Enabled = true;
        }

        private void frmReport_Load(object sender, EventArgs e)
        {
            // The file list is filled on the first tick, 50 ms later, after the form is shown. The
            // groupBox1.Enabled = false below is undone when LoadLog finishes.
            timer1.Start();            
            if (File.Exists(filePath))
            {
                groupBox1.Enabled = false;
            }
        }

        /// <summary>
        /// The AS choices depend on RR. Index 1 (ПУО) gets "-" plus АС-01 to АС-50, any other РР
        /// gets "-" plus АС-01 to АС-15, and "По всем" leaves only "По всем". The AS selection is
        /// always reset to index 0.
        /// </summary>
        private void cmbRR_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbAS.Items.Clear();
            cmbAS.Items.Add("По всем");
            switch (cmbRR.SelectedIndex)
            { 
                case 1:
                    cmbAS.Items.Add("-");
                    cmbAS.Items.AddRange(new string[] { "АС-01", "АС-02", "АС-03", "АС-04", "АС-05", "АС-06", "АС-07", "АС-08", "АС-09", "АС-10", "АС-11", "АС-12", "АС-13", "АС-14", "АС-15", "АС-16", "АС-17", "АС-18", "АС-19", "АС-20", "АС-21", "АС-22", "АС-23", "АС-24", "АС-25", "АС-26", "АС-27", "АС-28", "АС-29", "АС-30", "АС-31", "АС-32", "АС-33", "АС-34", "АС-35", "АС-36", "АС-37", "АС-38", "АС-39", "АС-40", "АС-41", "АС-42", "АС-43", "АС-44", "АС-45", "АС-46", "АС-47", "АС-48", "АС-49", "АС-50" });
                    break;
                case 0:
                    break;
                default:
                    cmbAS.Items.Add("-");
                    cmbAS.Items.AddRange(new string[] { "АС-01", "АС-02", "АС-03", "АС-04", "АС-05", "АС-06", "АС-07", "АС-08", "АС-09", "АС-10", "АС-11", "АС-12", "АС-13", "АС-14", "АС-15" });
                    break;
            }
            cmbAS.SelectedIndex = 0;
        }

        private void cmbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFiles.SelectedItem == null) { return; }
            blEvents.Clear();
            // Erase is allowed only for a file other than the one the form was opened with.
            btnErase.Enabled = filePath != cmbFiles.SelectedItem.ToString();
            // If the selected file no longer exists, the grid is left empty.
            if (File.Exists(cmbFiles.SelectedItem.ToString()))
            {
                LoadLog(cmbFiles.SelectedItem.ToString()); 
            }
        }

        /// <summary>
        /// The whole form is disabled during the rebind. Rows added to the bound list fire
        /// dgvEvent_RowsAdded, so filtered rows are coloured too.
        /// </summary>
        private void checkFiltr_CheckedChanged(object sender, EventArgs e)
        {
            this.Enabled = false;
            if (checkFiltr.Checked)
            {
                blEventsF = new BindingList<Test.clEvent>();
                dgvEvent.DataSource = null;
                dgvEvent.Rows.Clear();
                dgvEvent.DataSource = blEventsF;
                foreach (Test.clEvent ev in blEvents.Where(ev => IsFiltr(ev)))
                {
                    blEventsF.Add(ev);
                }
                checkFiltr.Text = "Отменить фильтр";
            }
            else
            {
                dgvEvent.DataSource = null;
                dgvEvent.Rows.Clear();
                dgvEvent.DataSource = blEvents;
                // Turning the filter off reloads the file from disk rather than reusing the events
                // already in memory.
                cmbFiles_SelectedIndexChanged(cmbFiles, new EventArgs());                
                checkFiltr.Text = "Фильтровать";
            }
            // The RR combo and refresh are locked while filtered. Changing RR rebuilds the AS
            // list, and refresh would reload blEvents underneath the filtered view.
            cmbRR.Enabled = !checkFiltr.Checked;
            btnRefresh.Enabled = !checkFiltr.Checked;
            lblRecCount.Text = "Количество записей : " + dgvEvent.Rows.Count;
            this.Enabled = true;
        }

        /// <summary>
        /// Returns true only if every active criterion matches. Index 0 of each combo means "any".
        /// RR and AS must match exactly. The event is matched by substring because one entry may
        /// hold several messages joined by newlines. The first 10 characters of Date are compared
        /// with the picker value formatted as dd.MM.yyyy.
        /// </summary>
        private bool IsFiltr(Test.clEvent ev)
        {
            bool rrf = true;
            bool asf = true;
            bool evf = true;
            bool dtf = true;
            
            if (cmbRR.SelectedIndex > 0)
            {
                rrf = ev.RR == cmbRR.SelectedItem.ToString();
            }
            if (cmbAS.SelectedIndex > 0)
            {
                asf = ev.AS == cmbAS.SelectedItem.ToString();
            }
            if (cmbEvent.SelectedIndex > 0)
            {
                evf = ev.Event.Contains(cmbEvent.SelectedItem.ToString());
            }
            if (chbOne.Checked)
            {
                // Substring(0, 10) throws if the date text is shorter than 10 characters.
                dtf = ev.Date.Substring(0, 10) == dtpOne.Value.ToString("dd.MM.yyyy");
            }
            return rrf && asf && evf && dtf;
        }

        private void chbOne_CheckedChanged(object sender, EventArgs e)
        {
            dtpOne.Enabled = chbOne.Checked;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            dgvEvent.DataSource = null;
            dgvEvent.Rows.Clear();
            dgvEvent.DataSource = blEvents;
            cmbFiles_SelectedIndexChanged(cmbFiles, new EventArgs());
            this.Enabled = true;
        }

        /// <summary>
        /// Cells are read by index, so this depends on the constructor's column order: 2 is Event
        /// and 4 is Alarm. Alarm rows turn Red if the text contains "потерян" and Salmon otherwise.
        /// Any row containing "найден" is then set to Chartreuse, overriding either alarm colour.
        /// Only the first four columns are coloured.
        /// </summary>
        private void dgvEvent_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if ((bool)dgvEvent[4, e.RowIndex].Value)
            {
                if (dgvEvent[2, e.RowIndex].Value.ToString().Contains("потерян"))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        dgvEvent[i, e.RowIndex].Style.BackColor = Color.Red;
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        dgvEvent[i, e.RowIndex].Style.BackColor = Color.Salmon;
                    }
                }
            }
            if (dgvEvent[2, e.RowIndex].Value.ToString().Contains("найден"))
            {
                for (int i = 0; i < 4; i++)
                {
                    dgvEvent[i, e.RowIndex].Style.BackColor = Color.Chartreuse;
                }
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first so the setup runs only once.
            timer1.Stop();
            // Log files are read from a "Rokot" folder under the common application data folder,
            // which is created if it is missing. GetFiles returns full paths, so the comparison
            // with filePath below matches only an identical path string.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData,Environment.SpecialFolderOption.DoNotVerify) +"\\Rokot";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            cmbFiles.Items.AddRange(Directory.GetFiles(dir, "*.log"));
            int i = 0;
            // позиционировать текущиий файл
            foreach (string str in cmbFiles.Items)
            {
                if (str == filePath)
                {
                    // Setting SelectedIndex raises cmbFiles_SelectedIndexChanged, which loads the
                    // file.
                    cmbFiles.SelectedIndex = i;
                    break;
                }
                i++;
            }
            // Selecting RR index 0 also rebuilds the AS list through cmbRR_SelectedIndexChanged.
            cmbRR.SelectedIndex = 0;
            cmbAS.SelectedIndex = 0;
            cmbEvent.SelectedIndex = 0;
            btnRefresh.Enabled = !checkFiltr.Checked;

        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Файл " + cmbFiles.SelectedItem.ToString() + 
                Environment.NewLine 
                + "с архивом событий будет удален. " +
                Environment.NewLine +
                "Продолжить?", 
                Application.ProductName,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The events are cleared from memory after the file is deleted.
                File.Delete(cmbFiles.SelectedItem.ToString());
                blEvents.Clear();
            } 
        }
    }
}
