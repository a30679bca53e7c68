/*
 * Drives the report form through its controls against two log files that the test writes into the
 * Rokot folder, checking how semicolon-separated lines become grid rows and how listing,
 * filtering, refreshing and erasing behave. The constructor writes the fixture files and Dispose
 * removes them along with the form. Each test calls Open first, which shows the form and pumps
 * messages until the file list has been filled. Message boxes are answered by Answer, which has to
 * be armed before the click that opens the box.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelvaVan;
using Xunit;

namespace SelvaVan.Tests
{
    public class ReportTests : IDisposable
    {
        // Папка Rokot - тем же выражением, что и в frmReport.timer1_Tick
        static readonly string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify) + "\\Rokot";
        readonly string current = Path.Combine(dir, "selvavan-tests-current.log");
        readonly string other = Path.Combine(dir, "selvavan-tests-other.log");
        frmReport form;

        public ReportTests()
        {
            Directory.CreateDirectory(dir);
            // Five lines: the third has only two fields and is expected to be dropped, and the
            // fifth lacks the alarm field and is expected to show as a row with alarm false, which
            // gives four rows.
            string[] lines =
            {
                "ПУО;-;Питание АБ : Норма,  Питание 220 В : Норма;15.01.2026 10:00:00;False",
                "РР-01;АС-03;Основная АБ : Отсутствует,  Нет связи;15.01.2026 10:05:00;True",
                "короткая;строка",
                "ПУО;АС-50;Нет связи;16.01.2026 09:00:00;True",
                "РР-01;-;На связи;16.01.2026 09:30:00"
            };
            File.WriteAllLines(current, lines);
            // Holds only the first two lines, so selecting this file shows two rows.
            File.WriteAllLines(other, lines.Take(2));
        }

        public void Dispose()
        {
            form?.Dispose();
            File.Delete(current);
            File.Delete(other);
        }

        /// <summary>
        /// Runs Application.DoEvents until the condition holds or ten seconds pass, so work the
        /// form queues on the UI thread gets done; the final assert fails the test on timeout.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        T Get<T>(string name) where T : Control
        {
            // Searches nested containers and takes the first match; a missing name throws instead
            // of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        DataGridView Grid { get { return Get<DataGridView>("dgvEvent"); } }

        void Open()
        {
            form = new frmReport(current);
            form.Show();
            Pump(() => Get<ComboBox>("cmbFiles").Items.Count > 0);
        }

        // Отвечает на MessageBox нажатием кнопки с текстом text
        static void Answer(string text)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while the message box's
            // modal loop blocks the PerformClick that opened it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the report is taken as the message box; the timer stops
                // at the first button whose text matches.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmReport)).ToList())
                {
                    Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);
                    if (button != null)
                    {
                        timer.Stop();
                        button.PerformClick();
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void OpensAndLoadsCurrentLog()
        {
            Open();
            ComboBox files = Get<ComboBox>("cmbFiles");
            Assert.Contains(other, files.Items.Cast<string>());
            Assert.Equal(current, files.SelectedItem);
            // The alarm column exists but is hidden, so only four headers are visible.
            Assert.Equal(new[] { "РР", "АС", "Событие", "Дата время" },
                Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            Assert.Equal(4, Grid.Rows.Count);
            Assert.Equal("РР-01", Grid.Rows[1].Cells["RR"].Value);
            Assert.Equal("АС-03", Grid.Rows[1].Cells["AS"].Value);
            // The ",  " separator in the file becomes a line break in the cell.
            Assert.Equal("Основная АБ : Отсутствует" + Environment.NewLine + "Нет связи", Grid.Rows[1].Cells["Event"].Value);
            Assert.Equal("15.01.2026 10:05:00", Grid.Rows[1].Cells["Date"].Value);
            Assert.Equal(false, Grid.Rows[3].Cells["Alarm"].Value);
            Assert.Equal("Количество записей : 4", Get<Label>("lblRecCount").Text);
            // "По всем" followed by each distinct event part in order of first appearance, split
            // on the same separator.
            Assert.Equal(new[] { "По всем", "Питание АБ : Норма", "Питание 220 В : Норма", "Основная АБ : Отсутствует", "Нет связи", "На связи" },
                Get<ComboBox>("cmbEvent").Items.Cast<string>());
            // Erase stays disabled while the file passed to the constructor is selected.
            Assert.False(Get<Button>("btnErase").Enabled);
        }

        [Fact]
        public void FiltersByRrAsEventAndDay()
        {
            Open();
            ComboBox cmbRR = Get<ComboBox>("cmbRR");
            ComboBox cmbAS = Get<ComboBox>("cmbAS");
            CheckBox filter = Get<CheckBox>("checkFiltr");
            Func<string[]> shown = () => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RR"].Value + " " + r.Cells["AS"].Value).ToArray();

            // Index 0 is "По всем" and index 1 is ПУО, so index 2 is РР-01; its AS list holds "По
            // всем", "-" and АС-01 to АС-15.
            cmbRR.SelectedIndex = 2;
            Assert.Equal(new[] { "По всем", "-" }.Concat(Enumerable.Range(1, 15).Select(i => "АС-" + i.ToString("00"))), cmbAS.Items.Cast<string>());
            filter.Checked = true;
            Assert.Equal(new[] { "РР-01 АС-03", "РР-01 -" }, shown());
            // While the filter is on, the RR choice is locked.
            Assert.False(cmbRR.Enabled);
            filter.Checked = false;
            Assert.Equal(4, Grid.Rows.Count);

            cmbRR.SelectedIndex = 1;
            // For ПУО the list holds "По всем", "-" and fifty AS entries.
            Assert.Equal(52, cmbAS.Items.Count);
            cmbAS.SelectedItem = "АС-50";
            filter.Checked = true;
            Assert.Equal(new[] { "ПУО АС-50" }, shown());
            filter.Checked = false;

            cmbRR.SelectedIndex = 0;
            Get<ComboBox>("cmbEvent").SelectedItem = "Нет связи";
            filter.Checked = true;
            Assert.Equal(new[] { "РР-01 АС-03", "ПУО АС-50" }, shown());
            filter.Checked = false;

            // поздний вечер в поясе восточнее UTC: день тот же, что выбран
            string tz = Environment.GetEnvironmentVariable("TZ");
            // TimeZoneInfo.Local is read from TZ on Unix, and ClearCachedData makes it be read
            // again; 23:00 on 16.01 must still select only the rows dated 16.01.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                Get<CheckBox>("chbOne").Checked = true;
                Get<DateTimePicker>("dtpOne").Value = new DateTime(2026, 1, 16, 23, 0, 0);
                filter.Checked = true;
                Assert.Equal(new[] { "ПУО АС-50", "РР-01 -" }, shown());
            }
            finally
            {
                // Restores the zone even when an assert fails, so later tests see the usual local
                // time.
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
            Assert.Equal("Количество записей : 2", Get<Label>("lblRecCount").Text);
            filter.Checked = false;
            Assert.Equal(4, Grid.Rows.Count);
        }

        [Fact]
        public void RefreshShowsAddedLines()
        {
            Open();
            File.AppendAllText(current, "РР-15;АС-15;Нет связи;16.01.2026 10:00:00;True" + Environment.NewLine);
            Get<Button>("btnRefresh").PerformClick();
            // Refresh rereads the file synchronously, so no pumping is needed before counting
            // rows.
            Assert.Equal(5, Grid.Rows.Count);
            Assert.Equal("РР-15", Grid.Rows[4].Cells["RR"].Value);
        }

        [Fact]
        public void EraseDeletesOtherLogOnlyAfterYes()
        {
            Open();
            ComboBox files = Get<ComboBox>("cmbFiles");
            files.SelectedItem = other;
            Button erase = Get<Button>("btnErase");
            // Erase is enabled for a file other than the one the form was opened with.
            Assert.True(erase.Enabled);
            Assert.Equal(2, Grid.Rows.Count);

            // Arm the answer before clicking, since the click blocks until the box closes.
            Answer("No");
            erase.PerformClick();
            Assert.True(File.Exists(other));
            Assert.Equal(2, Grid.Rows.Count);

            Answer("Yes");
            erase.PerformClick();
            Assert.False(File.Exists(other));
            // After "Yes" the file is gone and the grid is emptied.
            Assert.Equal(0, Grid.Rows.Count);
        }
    }
}
