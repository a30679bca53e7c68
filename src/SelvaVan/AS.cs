/*
 * Decodes one status byte reported for a unit, identified by two addresses, into link and power
 * states, and raises EventAS with a text of what changed. SetStatusByte is the only writer of this
 * state: it snapshots the old states, decodes the new byte, builds one line per changed item and
 * fires the event only when some text resulted. StatusDescription and GetColorStatus only read the
 * last decoded state.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections;

namespace SelvaVan
{
    public class AS
    {

        /// <summary>
        /// numRR and numAS are the constructor's addresses, DescriptionEvent holds one changed item
        /// per line, and Alarm is true when a power state went to Failure or the link went to
        /// Failure.
        /// </summary>
        public delegate void DelegatOfEventAS(object source, int numRR, int numAS, string DescriptionEvent, bool Alarm);

        readonly int adressRR;
        readonly int adressAS;

        StatePower mainAB;
        StatePower rezervAB;
        StateAB workAB;
        StateLink link;

        /// <summary>
        /// Starts at 0, so the constructor's 0xFF always counts as a change.
        /// </summary>
        byte statusByte;

        public StatePower MainAB { get { return mainAB; } }
        public StatePower RezervAB { get { return rezervAB; } }
        public StateAB MorkAB { get { return workAB; } }
        public StateLink Link { get { return link; } }

        public AS(int numRR, int numAS)
        {
            adressRR = numRR;
            adressAS = numAS;
            // Runs before any subscriber can attach, so the initial None link state is stored
            // without an event.
            SetStatusByte(0xFF);
        }


        public void SetStatusByte(byte b)
        {
            // Old states are captured before decoding so each item can be compared with its
            // previous value.
            StateLink fromLink = link;
            StatePower fromMainAB = mainAB;
            StatePower fromRezervAB = rezervAB;
            StateAB fromWorkAB = workAB;
            // Repeating the same byte returns early, so an unchanged report never re-raises the
            // event.
            if (b == statusByte)
                return;
            else
            {
                // BitArray indexes from the least significant bit, so Get(0) is 0x01 and Get(7) is
                // 0x80.
                BitArray bits = new BitArray(new byte[] { b });
                switch (b)
                {
                    case 0xFF:
                        link = StateLink.None; 
                        break;

                    // These codes change only the link; the power and working-selection fields
                    // keep their previous values and add no text below.
                    case 0x3F:
                    case 0x7F:
                    case 0xBF:
                        link = StateLink.NoData; 
                        break;

                    default:
                        // Example: 0x07 has bit 7 clear and bits 0–2 set, giving link Norma, both
                        // power states Norma and workAB Main; 0x05 clears bit 1, so mainAB becomes
                        // Failure and the event carries an alarm.
                        link = bits.Get(7) ? StateLink.Failure : StateLink.Norma;
                        rezervAB = bits.Get(2) ? StatePower.Norma : StatePower.Failure;
                        mainAB = bits.Get(1) ? StatePower.Norma : StatePower.Failure;
                        workAB = bits.Get(0) ? StateAB.Main : StateAB.Rezerv;
                        break;
                }


                if ((b ^ statusByte) > 0)
                {
                    string desc = "";
                    string tmp = "";
                    bool alarm = false;
                    // Only indices 0 to 2 have cases; the other passes leave tmp empty.
                    for (int i = 0; i < 8; i++)
                    {
                        tmp = "";
                        switch (i)
                        {
                            case 0:
                                if (workAB != fromWorkAB)
                                {
                                    if (bits.Get(i))
                                        tmp = "Рабочая АБ : Основная";
                                    else
                                        tmp = "Рабочая АБ : Резервная";
                                }
                                break;
                            case 1:
                                if (mainAB != fromMainAB)
                                {
                                    if (bits.Get(i))
                                        tmp = "Основная АБ : Норма";
                                    else
                                    {
                                        tmp = "Основная АБ : Отсутствует";
                                        alarm = true;
                                    }
                                }
                                break;
                            case 2:
                                if (rezervAB != fromRezervAB)
                                {
                                    if (bits.Get(i))
                                        tmp = "Резервная АБ : Норма";
                                    else
                                    {
                                        tmp = "Резервная АБ : Отсутствует";
                                        alarm = true;
                                    }
                                }
                                break;
                        }

                        if (tmp.Length > 0)
                            desc = desc.Length > 0 ? desc + Environment.NewLine + tmp : tmp;
                    }


                    // The link line is appended after the power lines, and only a change into
                    // Failure sets the alarm.
                    if (fromLink != link)
                    {
                        desc = desc.Length > 0 ? desc + Environment.NewLine + EnumExtention.GetDescription(link) : EnumExtention.GetDescription(link);
                        if (link == StateLink.Failure)
                            alarm = true;
                    }

                    // Copying the event to a local before the null check avoids a null call if the
                    // last subscriber detaches in between.
                    DelegatOfEventAS handler = EventAS;
                    if (desc.Length > 0 && handler != null)
                        handler(this, adressRR, adressAS, desc, alarm);
                }
                statusByte = b;
            }
        }
        public string StatusDescription
        {
            get
            {
                string desc = "";
                // Only a Norma link lists the other states, since after a special code they may be
                // left over from an earlier byte.
                switch (link)
                {
                    case StateLink.Norma:
                        desc = EnumExtention.GetDescription(link);
                        desc = desc + ", Основная АБ: " + EnumExtention.GetDescription(mainAB);
                        desc = desc + ", Резервная АБ: " + EnumExtention.GetDescription(rezervAB);
                        desc = desc + ", Рабочая АБ: " + EnumExtention.GetDescription(workAB);
                        break;
                    case StateLink.Failure:
                    case StateLink.NoData:
                    case StateLink.None:
                        desc = EnumExtention.GetDescription(link);
                        break;
                }

                return desc;
            }
        }

        public Color GetColorStatus
        {
            get
            {
                switch (link)
                {
                    case StateLink.Norma:
                        // Light green needs both power states Norma; any power failure under a
                        // working link shows MistyRose.
                        if (mainAB == StatePower.Norma && rezervAB == StatePower.Norma)
                            return Color.LightGreen;
                        else
                            return Color.MistyRose;
                    case StateLink.Failure:
                        return Color.Red;
                    case StateLink.NoData:
                        return Color.Coral;
                    case StateLink.None:
                        return Color.White;
                    default:
                        return Color.White;
                }
            }
        }

        public event DelegatOfEventAS EventAS;

    }



}
