using System;
using System.IO;
using System.Windows.Forms;
using SelvaVan;

namespace Example
{
    /// <summary>
    /// Часть программы-хозяина: события ПУО пишутся в журнал папки Rokot
    /// и показываются в истории событий
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // папка Rokot - тем же выражением, что и в frmReport.timer1_Tick
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify) + "\\Rokot";
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");

            // строка журнала: РР;АС;Событие;Дата;Тревога
            PUO puo = new PUO();
            puo.EventPUO += (source, numRR, numAS, DescriptionEvent, Alarm) =>
            {
                string nameRR = numRR == 1 ? "ПУО" : "РР-" + (numRR - 1).ToString("00");
                string nameAS = numAS == 0 ? "-" : "АС-" + numAS.ToString("00");
                File.AppendAllText(path, nameRR + ";" + nameAS + ";" + DescriptionEvent.Replace(Environment.NewLine, ",  ") + ";"
                    + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ";" + Alarm + Environment.NewLine);
            };

            // статусные байты: ПУО, первый РР и его третий АС (неисправность и возврат в норму)
            puo.SetStatusBytes(0x90, 0x00);
            RR rr = puo.ListRR[0];
            rr.SetStatusBytes(0x90, 0x00);
            rr.ListAS[2].SetStatusByte(0x07);
            rr.ListAS[2].SetStatusByte(0x05);
            rr.ListAS[2].SetStatusByte(0x07);

            Console.WriteLine("ПУО: " + puo.StatusDescription);
            Console.WriteLine("РР-01: " + rr.StatusDescription);

            Application.Run(new frmReport(path));
        }
    }
}
