/*
 * Holds the decoded state shared by the PUO and RR devices: mode, 220 V and battery power, and two
 * control lines. These are read-only from outside and changed only by SetStatusBytes. That method
 * decodes the two status bytes of a state packet into these fields and compares the bytes with
 * those from the previous call. It then joins the text of every known changed bit into one
 * multi-line description and raises EventRocot with the device number and sensor number 0.
 * Subclasses override SetStatusBytes and StatusDescription to add their own state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace SelvaVan
{
    /// <summary>
    /// РОКОТ - родитель для РР и ПУО
    /// </summary>
    public abstract class Rokot
    {
        /// <summary>
        /// Filled by each subclass constructor; the base constructor does not assign it.
        /// </summary>
        public List<AS> ListAS;
        private int adressRR; 
        
        private StateMode mode;
        private StatePower ac220v;
        private StatePower akkB;
        private StateControlLine controlLine1;
        private StateControlLine controlLine2;

        /// <summary>
        /// Bytes from the previous SetStatusBytes call. Both start at 0, so the first call reports
        /// every known set bit as a change.
        /// </summary>
        private byte statusByte1;
        private byte statusByte2;

        /// <summary>
        /// Конструктор общий для РР и ПУО
        /// </summary>
        /// <param name="numRR">Порядковый номер РР (для ПУО указывается 1)</param>
        public Rokot(int numRR)
        {
            // Until the first SetStatusBytes call, the device reports operating mode with all
            // power and lines in Norma.
            adressRR = numRR;
            mode = StateMode.OperatingMode;
            ac220v = StatePower.Norma;
            akkB = StatePower.Norma;
            controlLine1 = StateControlLine.Norma;
            controlLine2 = StateControlLine.Norma; 
        }

        // Делегат для работы событийной модели
        public delegate void DelegatOfEventRR(object source, int numRR,int numAS, string DescriptionEvent,Boolean Alarm);

        /// <summary>
        /// Номер РР в структуре (для ПУО всегда 1)
        /// </summary>
        public int AdressRR
        {
            get { return adressRR; }
        }

        /// <summary>
        /// Текущий режим оборудования (рабочий режим, режим прошивания)
        /// </summary>
        public StateMode Mode
        {
            get { return mode; }
        }

        /// <summary>
        /// Состояние источника электропитания 220 В
        /// </summary>
        public StatePower AC220v
        {
            get { return ac220v; }
        }

        /// <summary>
        /// Состояние источника резервного бесперебойного питания (аккумуляторной батареи)
        /// </summary>
        public StatePower AkkB
        {
            get { return akkB; }
        }

        /// <summary>
        /// Состояние линии управления 1
        /// </summary>
        public StateControlLine ControlLine1
        {
            get { return controlLine1; }
        }

        /// <summary>
        /// Состояние линии управления 2
        /// </summary>
        public StateControlLine ControlLine2
        {
            get { return controlLine2; }
        }

        /// <summary>
        /// Разбор статусных байт 
        /// (из пакета состояния, 2 и 3 байты)
        /// и генерация событий при необходимости
        /// </summary>
        /// <param name="b1">Статусный байт 1</param>
        /// <param name="b2">Статусный байт 2</param>
        public virtual void SetStatusBytes(byte b1, byte b2)
        {

            // BitArray over one byte indexes bits from the least significant, so Get(7) is the
            // 0x80 bit.
            BitArray bs = new BitArray(new byte[] { b1 });
            // Example: b1 = 0x90 and b2 = 0 decode to operating mode, 220 V Norma, battery Norma
            // and both lines Norma.
            BitArray rk = new BitArray(new byte[] { b2 });

            // Режим МС - прописывание
            if (rk.Get(3) == true)
            {
                // Bit 3 of the second byte set selects prescribing mode; clear means operating
                // mode.
                mode = StateMode.PrescribingMode;
            }
            else
            {
                mode = StateMode.OperatingMode;
            }

            // 220
            if (bs.Get(7) == true)
            {
                // For 220 V a set bit is the healthy state, the opposite of the fault bits.
                ac220v = StatePower.Norma;
            }
            else
            {
                ac220v = StatePower.Failure;
            }

            // АКБ
            if (bs.Get(5) == true)
            {
                // Discharge (bit 5) is tested first, so bits 4 and 5 both set give Discharge, and
                // neither set gives Failure.
                akkB = StatePower.Discharge;
            } else  if (bs.Get(4) == true)
            {
                akkB = StatePower.Norma;
            }
            else
            {
                akkB = StatePower.Failure;
            }

            // линия 2
            if (((bs.Get(0) == false) && (bs.Get(1) == false)))
            {
                if (bs.Get(2) == true)
                {
                    controlLine2 = StateControlLine.Alarm;
                }
                else
                {
                    controlLine2 = StateControlLine.Norma;
                }
            }
            else
            {
                // With both fault bits set the result is ElectricalShort, because bit 1 is checked
                // last.
                if (bs.Get(0) == true)
                {
                    controlLine2 = StateControlLine.WireBreak;
                }
                if (bs.Get(1) == true)
                {
                    controlLine2 = StateControlLine.ElectricalShort;
                }
            }

            // линия 1
            if (((rk.Get(0) == false) && (rk.Get(1) == false)))
            {
                if (bs.Get(6) == true)
                {
                    controlLine1 = StateControlLine.Alarm;
                }
                else
                {
                    controlLine1 = StateControlLine.Norma;
                }
            }
            else
            {
                // Here bit 0 (short) is checked last, so both bits set give ElectricalShort.
                if (rk.Get(1) == true)
                {
                    controlLine1 = StateControlLine.WireBreak;
                }
                if (rk.Get(0) == true)
                {
                    controlLine1 = StateControlLine.ElectricalShort;
                }
            }

            // если есть изменения со статусом - выводим информацию
            if ((b1 ^ statusByte1) > 0 
                || (b2 ^ statusByte2) > 0)
            {
                // Becomes true if any described bit changed into a fault, trigger, discharge or
                // power-loss state; restorations leave it false.
                Boolean alarm = false;
                // XOR with the previous byte marks changed bits. For example, previous 0x00 and
                // new 0x90 give 0x90, so bits 4 and 7 are described, with no alarm.
                BitArray bsa = new BitArray(new byte[] { (byte)(b1 ^ statusByte1) });
                string desr = "";
                string desBit = ""; // описание по битам
                for (int i = 0; i < 8; i++)
                {
                    desBit = "";

                    // В таком порядке распознавания сменилось состояние
                    // двух бит - строк описания нет и событие не генерится
                    switch (i)
                    {
                        case 0:
                            if (bsa.Get(i) == true)
                            {
                                // For these bits, a set bit means the state was entered and a
                                // clear bit means it was restored.
                                if (bs.Get(i) == true)
                                {
                                    desBit = "ЛУ2 : Обрыв линии";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ2 : Восстановление обрыва линии";
                                }
                            }
                            break;

                        case 1:
                            if (bsa.Get(i) == true)
                            {
                                if (bs.Get(i) == true)
                                {
                                    desBit = "ЛУ2 : Короткое замыкание";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ2 : Восстановление короткого замыкания";
                                }
                            }
                            break;

                        case 2:
                            if (bsa.Get(i) == true)
                            {
                                // сработка - состояние вкл
                                if (bs.Get(i) == true)
                                {
                                    desBit = "ЛУ2 : Сработка";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ2 : Норма";
                                }
                            }
                            break;

                        // Bits 4 and 5 are described separately, so a packet that changes both
                        // yields two battery lines.
                        case 4:
                            if (bsa.Get(i) == true)
                            {
                                if (bs.Get(i) == true)
                                {
                                    desBit = "Питание АБ : Норма";

                                }
                                else
                                {
                                    desBit = "Питание АБ : Отсутствует";
                                    alarm = true;
                                }
                            }
                            break;

                        case 5:
                            if (bsa.Get(i) == true)
                            {
                                if (bs.Get(i) == true)
                                {
                                    desBit = "Питание АБ : Разряд";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "Питание АБ : Норма";

                                }
                            }
                            break;

                        case 6:
                            if (bsa.Get(i) == true)
                            {
                                if (bs.Get(i) == true)
                                {
                                    desBit = "ЛУ1 : Сработка";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ1 : Норма";
                                }
                            }

                            break;

                        case 7:
                            if (bsa.Get(i) == true)
                            {
                                if (bs.Get(i) == true)
                                {
                                    // For the power bits the set state is normal, so only a bit
                                    // going clear raises the alarm.
                                    desBit = "Питание 220 В : Норма";
                                }
                                else
                                {
                                    desBit = "Питание 220 В : Отсутствует";
                                    alarm = true;
                                }
                            }
                            break;

                        // Bit 3 of the first byte has no text, so a change in it alone produces no
                        // event, although it is still stored below.
                        default: break;

                    }

                    if (desBit.Length > 0)
                    {
                        // Texts are joined with newlines in bit order, first byte before second.
                        desr = (desr.Length > 0) ? (desr + Environment.NewLine + desBit) : desBit;
                    }

                }

                // In the second byte only bits 0, 1 and 3 are described; bit 7, which RR uses for
                // link state, is skipped here.
                BitArray bsar = new BitArray(new byte[] { (byte)(b2 ^ statusByte2) });
                for (int i = 0; i < 8; i++)
                {

                    desBit = "";

                    switch (i)
                    {
                        case 0:
                            if (bsar.Get(i) == true)
                            {
                                if (rk.Get(i) == true)
                                {
                                    desBit = "ЛУ1 : Короткое замыкание";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ1 : Восстановление короткого замыкания";
                                }
                            }
                            break;
                        case 1:
                            if (bsar.Get(i) == true)
                            {
                                if (rk.Get(i) == true)
                                {
                                    desBit = "ЛУ1 : Обрыв линии";
                                    alarm = true;
                                }
                                else
                                {
                                    desBit = "ЛУ1 : Восстановление обрыва линии";
                                }
                            }
                            break;
                        case 3:
                            if (bsar.Get(i) == true)
                            {
                                // The mode text comes from the already updated Mode, so it names
                                // the new mode.
                                desBit = this.Mode.GetDescription();
                            }
                            break;
                        default: break;
                    }

                    // Unlike the first loop, text already present in the description is not
                    // appended again.
                    if ((desBit.Length > 0) && !(desr.Contains(desBit)))
                    {
                        desr = (desr.Length > 0) ? (desr + Environment.NewLine + desBit) : desBit;
                    }
                }

                // No event is raised when nothing describable changed, for example when only bit 3
                // of the first byte toggled.
                if ((desr.Length > 0)
                    && EventRocot != null)
                {

                    // Sensor number 0 marks an event from the device itself rather than from a
                    // sensor.
                    EventRocot(this, this.adressRR, 0, desr, alarm);
                }
            }

            // обновляем байты состояния
            statusByte1 = b1;
            // Stored after the comparison so the next call compares against this packet. This
            // happens even when no event was raised.
            statusByte2 = b2;
            
        }

        /// <summary>
        /// Получение строки с описанием текущего статуса
        /// </summary>
        public virtual string StatusDescription
        {
            get
            {
               string result = "";


               result += Mode.GetDescription();
               result = result + ", питание 220 В: " + AC220v.GetDescription();
               result = result + ", питание АБ: " + AkkB.GetDescription();
               result = result + ", ЛУ1: " + ControlLine1.GetDescription();
               result = result + ", ЛУ2: " + ControlLine2.GetDescription();

           

                return result;
            }
        }

        /// <summary>
        /// Событие должно вызываться, если сменился режим дежурство или обслуживание
        /// </summary>
        public event DelegatOfEventRR EventRocot;
    
    }
}
