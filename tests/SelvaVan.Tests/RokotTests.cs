/*
 * Checks the device model: status bytes passed to PUO, RR and AS objects set their state enums,
 * description strings and colors, and raise events only when something changes. Events are
 * flattened by Line into "RR;AS;description;alarm" strings so a whole sequence can be compared at
 * once. Listen collects everything raised through the PUO event, including what RR and AS objects
 * pass up. A PUO instance reports as RR 1 with AS 0, its RR at ListRR[i] report as i + 2, and AS
 * numbers are one-based.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SelvaVan;
using Xunit;

// Две формы, созданные одновременно в двух потоках, роняют libgdiplus под Mono
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaVan.Tests
{
    public class RokotTests
    {
        // Событие в виде "номер РР;номер АС;описание;тревога"
        static string Line(int numRR, int numAS, string desc, bool alarm)
        {
            // Multi-part descriptions are joined with ", " so each event fits on one comparable
            // string.
            return numRR + ";" + numAS + ";" + desc.Replace(Environment.NewLine, ", ") + ";" + alarm;
        }

        static List<string> Listen(PUO puo)
        {
            List<string> events = new List<string>();
            // The list is filled by the handler as events arrive, so callers read it after driving
            // the bytes.
            puo.EventPUO += (source, numRR, numAS, desc, alarm) => events.Add(Line(numRR, numAS, desc, alarm));
            return events;
        }

        [Fact]
        public void AsStatusByteSetsStateAndRaisesEventOnChange()
        {
            AS as3 = new PUO().ListRR[0].ListAS[2];
            List<string> events = new List<string>();
            as3.EventAS += (source, numRR, numAS, desc, alarm) => events.Add(Line(numRR, numAS, desc, alarm));

            // The first byte moves the AS from uncontrolled to on-link, which is itself a change
            // and raises "На связи" without alarm.
            as3.SetStatusByte(0x07);
            Assert.Equal(StateLink.Norma, as3.Link);
            Assert.Equal("На связи, Основная АБ: Норма, Резервная АБ: Норма, Рабочая АБ: Основная", as3.StatusDescription);
            Assert.Equal(Color.LightGreen, as3.GetColorStatus);

            // A lost link hides the battery details, so the description is only "Нет связи",
            // though MainAB still takes the new state.
            as3.SetStatusByte(0x85);
            Assert.Equal(StatePower.Failure, as3.MainAB);
            Assert.Equal("Нет связи", as3.StatusDescription);
            Assert.Equal(Color.Red, as3.GetColorStatus);

            as3.SetStatusByte(0x85);
            // The repeated 0x85 changes nothing and raises no third event; the second event lists
            // the battery change before the link loss.
            Assert.Equal(new[] { "2;3;На связи;False", "2;3;Основная АБ : Отсутствует, Нет связи;True" }, events);
        }

        [Fact]
        public void AsNoDataBytesAndBatteryAlarm()
        {
            // Taken from the PUO's own list, so numRR is 1.
            AS as1 = new PUO().ListAS[0];
            bool lastAlarm = false;
            string lastDesc = "";
            as1.EventAS += (source, numRR, numAS, desc, alarm) => { lastDesc = desc; lastAlarm = alarm; };

            Assert.Equal(StateLink.None, as1.Link);
            Assert.Equal("Не контролируется", as1.StatusDescription);
            Assert.Equal(Color.White, as1.GetColorStatus);
            // Each of these bytes counts as "no data"; 0x07 before each one makes every check a
            // change from the normal state.
            foreach (byte b in new byte[] { 0x3F, 0x7F, 0xBF })
            {
                as1.SetStatusByte(0x07);
                as1.SetStatusByte(b);
                Assert.Equal(StateLink.NoData, as1.Link);
                Assert.Equal("Контролируется, но нет данных", as1.StatusDescription);
                Assert.Equal(Color.Coral, as1.GetColorStatus);
            }

            as1.SetStatusByte(0x07);
            // The reserve battery being absent is an alarm and turns the color MistyRose.
            as1.SetStatusByte(0x03);
            Assert.Equal("Резервная АБ : Отсутствует", lastDesc);
            Assert.True(lastAlarm);
            Assert.Equal(Color.MistyRose, as1.GetColorStatus);

            // Switching the working battery to reserve is reported without alarm.
            as1.SetStatusByte(0x02);
            Assert.Equal("Рабочая АБ : Резервная", lastDesc);
            Assert.False(lastAlarm);
            Assert.Equal(StateAB.Rezerv, as1.MorkAB);

            // байт без данных не меняет АБ: ни ложной нормы, ни повторной тревоги по возвращении
            as1.SetStatusByte(0x3F);
            Assert.Equal("Контролируется, но нет данных", lastDesc);
            as1.SetStatusByte(0x02);
            Assert.Equal("На связи", lastDesc);
            Assert.False(lastAlarm);
        }

        [Fact]
        public void RokotStatusBytesRaiseOneEventListingChanges()
        {
            PUO puo = new PUO();
            List<string> events = Listen(puo);

            // The first bytes report the power states as normal in one event without alarm; the ЛУ
            // states are not listed in it.
            puo.SetStatusBytes(0x90, 0x00);
            Assert.Equal("Рабочий режим, питание 220 В: Норма, питание АБ: Норма, ЛУ1: Норма, ЛУ2: Норма", puo.StatusDescription);

            puo.SetStatusBytes(0x90, 0x08);
            Assert.Equal(StateMode.PrescribingMode, puo.Mode);

            // Losing 220 V is an alarm; the repeat below raises nothing, which leaves three
            // events.
            puo.SetStatusBytes(0x10, 0x08);
            Assert.Equal(StatePower.Failure, puo.AC220v);
            Assert.StartsWith("Режим прописывания, питание 220 В: Отсутствует", puo.StatusDescription);

            puo.SetStatusBytes(0x10, 0x08);
            Assert.Equal(new[]
            {
                "1;0;Питание АБ : Норма, Питание 220 В : Норма;False",
                "1;0;Режим прописывания;False",
                "1;0;Питание 220 В : Отсутствует;True"
            }, events);
        }

        [Fact]
        public void RokotControlLinesAndBattery()
        {
            PUO puo = new PUO();
            List<string> events = Listen(puo);
            puo.SetStatusBytes(0x90, 0x00);

            // Here the first byte carries ЛУ2 states and, through 0xD0, ЛУ1 alarm; the second byte
            // carries the other ЛУ1 faults.
            puo.SetStatusBytes(0x91, 0x00);
            Assert.Equal(StateControlLine.WireBreak, puo.ControlLine2);
            Assert.Equal(Color.MistyRose, puo.GetColorStatus);
            puo.SetStatusBytes(0x92, 0x00);
            Assert.Equal(StateControlLine.ElectricalShort, puo.ControlLine2);
            puo.SetStatusBytes(0x94, 0x00);
            Assert.Equal(StateControlLine.Alarm, puo.ControlLine2);
            // A line alarm ("Сработка") does not degrade the color, unlike a break or short.
            Assert.Equal(Color.LightGreen, puo.GetColorStatus);
            puo.SetStatusBytes(0xD0, 0x00);
            Assert.Equal(StateControlLine.Norma, puo.ControlLine2);
            Assert.Equal(StateControlLine.Alarm, puo.ControlLine1);
            puo.SetStatusBytes(0x90, 0x01);
            Assert.Equal(StateControlLine.ElectricalShort, puo.ControlLine1);
            puo.SetStatusBytes(0x90, 0x02);
            Assert.Equal(StateControlLine.WireBreak, puo.ControlLine1);
            Assert.Equal(Color.MistyRose, puo.GetColorStatus);
            puo.SetStatusBytes(0xA0, 0x00);
            Assert.Equal(StatePower.Discharge, puo.AkkB);
            Assert.Equal(Color.MistyRose, puo.GetColorStatus);

            // Each event lists the recovery from the previous fault before the new state, and
            // every one is an alarm; Skip drops the initial normal event.
            Assert.Equal(new[]
            {
                "1;0;ЛУ2 : Обрыв линии;True",
                "1;0;ЛУ2 : Восстановление обрыва линии, ЛУ2 : Короткое замыкание;True",
                "1;0;ЛУ2 : Восстановление короткого замыкания, ЛУ2 : Сработка;True",
                "1;0;ЛУ2 : Норма, ЛУ1 : Сработка;True",
                "1;0;ЛУ1 : Норма, ЛУ1 : Короткое замыкание;True",
                "1;0;ЛУ1 : Восстановление короткого замыкания, ЛУ1 : Обрыв линии;True",
                "1;0;Питание АБ : Отсутствует, Питание АБ : Разряд, ЛУ1 : Восстановление обрыва линии;True"
            }, events.Skip(1));
        }

        [Fact]
        public void RrLinkAndForwarding()
        {
            RR rr = new PUO().ListRR[0];
            List<string> events = new List<string>();
            rr.EventRR += (source, numRR, numAS, desc, alarm) => events.Add(Line(numRR, numAS, desc, alarm));
            // Before any bytes arrive an RR is LightGray.
            Assert.Equal(Color.LightGray, rr.GetColorStatus);

            rr.SetStatusBytes(0x90, 0x00);
            Assert.Equal(StateLink.Norma, rr.Link);
            Assert.Equal("На связи, Рабочий режим, питание 220 В: Норма, питание АБ: Норма, ЛУ1: Норма, ЛУ2: Норма", rr.StatusDescription);
            Assert.Equal(Color.LightGreen, rr.GetColorStatus);

            // The link stays up while 220 V is lost, so the color is MistyRose, not red.
            rr.SetStatusBytes(0x10, 0x00);
            Assert.Equal(Color.MistyRose, rr.GetColorStatus);

            // A second byte of 0x80 marks the RR link lost, which overrides the description and
            // gives red.
            rr.SetStatusBytes(0x10, 0x80);
            Assert.Equal(StateLink.Failure, rr.Link);
            Assert.Equal("Нет связи", rr.StatusDescription);
            Assert.Equal(Color.Red, rr.GetColorStatus);

            // An AS event is passed up through its RR with its own AS number.
            rr.ListAS[4].SetStatusByte(0x07);
            Assert.Equal(new[]
            {
                "2;0;Питание АБ : Норма, Питание 220 В : Норма;False",
                "2;0;На связи;False",
                "2;0;Питание 220 В : Отсутствует;True",
                "2;0;Нет связи;True",
                "2;5;На связи;False"
            }, events);
        }

        [Fact]
        public void PuoCarriesAllEventsAndCountsPrescribing()
        {
            PUO puo = new PUO();
            List<string> events = Listen(puo);
            Assert.Equal(50, puo.ListAS.Count);
            // Fifty AS on the PUO and fifteen RR with addresses 2 to 16, fifteen AS each.
            Assert.Equal(Enumerable.Range(2, 15), puo.ListRR.Select(r => r.AdressRR));
            Assert.All(puo.ListRR, r => Assert.Equal(15, r.ListAS.Count));

            puo.SetStatusBytes(0x90, 0x08);
            // 0x87 from the uncontrolled state raises only the link loss, as an alarm.
            puo.ListAS[49].SetStatusByte(0x87);
            // The RR at address 16 reports prescribing mode and link loss as two separate events.
            puo.ListRR[14].SetStatusBytes(0x90, 0x88);
            puo.ListRR[14].ListAS[14].SetStatusByte(0x07);
            Assert.Equal(new[]
            {
                "1;0;Питание АБ : Норма, Питание 220 В : Норма, Режим прописывания;False",
                "1;50;Нет связи;True",
                "16;0;Питание АБ : Норма, Питание 220 В : Норма, Режим прописывания;False",
                "16;0;Нет связи;True",
                "16;15;На связи;False"
            }, events);
            // Prescribing is counted over the PUO and its RR, and does not turn the color away
            // from green.
            Assert.Equal(2, puo.GetCountPrescribing);
            Assert.Equal(Color.LightGreen, puo.GetColorStatus);

            // The PUO leaves prescribing mode, so the count drops to 1, and 0x80 shows as a fault
            // in MistyRose.
            puo.SetStatusBytes(0x80, 0x00);
            Assert.Equal(Color.MistyRose, puo.GetColorStatus);
            Assert.Equal(1, puo.GetCountPrescribing);
        }
    }
}
