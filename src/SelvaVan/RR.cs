/*
 * Models one collecting module as a Rokot that owns fifteen AS sensors and also tracks a link
 * state read from bit 7 of the second status byte. Changes parsed by the base class, events from
 * each sensor and link changes all leave through the single EventRR event. Each polled packet is
 * passed to SetStatusBytes, after which Link, StatusDescription and GetColorStatus reflect the
 * latest bytes.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace SelvaVan
{
    /// <summary>
    /// РР = Модуль сбора + наследованные свойства РОКОТ родителя
    /// </summary>
    public class RR : Rokot
    {
        /// <summary>
        /// Starts as None, so the first SetStatusBytes call always counts as a link change and
        /// raises an event.
        /// </summary>
        private StateLink link;

        public RR(int numRR)
            : base(numRR)
        {
            // Subscribing to its own base event lets status changes parsed in Rokot reach EventRR
            // listeners.
            this.EventRocot += RR_EventRocot;

            link = StateLink.None;
            ListAS = new List<AS>();
            // Sensors are created with this module's number and indexes 1 to 15, and each one's
            // EventAS is forwarded through EventRR.
            for (int i = 0; i < 15; i++)
            {
                AS as1 = new AS(numRR, i + 1);
                as1.EventAS += as1_EventAS;
                ListAS.Add(as1);
            }
        } 


        // Делегат для работы событийной модели
        public delegate void DelegatOfEventAS(object source, int numRR, int numAS, string DescriptionEvent,Boolean Alarm);
    

        /// <summary>
        /// Пересылает события от АС родителя
        /// </summary>
        private void as1_EventAS(object source, int numRR, int numAS, string DescriptionEvent,Boolean Alarm)
        {
            if (EventRR != null)
            {
                EventRR(source, numRR, numAS ,DescriptionEvent,Alarm);
            }
        }

        /// <summary>
        /// Пересылает события от РОКОТ родителя
        /// </summary>
        private void RR_EventRocot(object source, int numRR, int numAS,string DescriptionEvent,Boolean Alarm)
        {
            if (EventRR != null)
            {
                EventRR(source, numRR, numAS,DescriptionEvent,Alarm);
            }
        }

        /// <summary>
        /// Текущее состояние связи
        /// </summary>
        public StateLink Link
        {
            get { return this.link; }
        }

        /// <summary>
        /// Оверрайд заполнения статусных битов для фиксации смены состояния связи,
        /// остальное делаем в базовом классе
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        public override void SetStatusBytes(byte b1, byte b2)
        {
            // The previous link state is kept so it can be compared after decoding.
            StateLink ls = this.link;

            BitArray rk = new BitArray(new byte[] { b2 });

            // Bit 7 set means no link. The base parser does not describe this bit, so link changes
            // are reported only by this override.
            if (rk.Get(7) == true)
            {
                link = StateLink.Failure;
            }
            else
            {
                link = StateLink.Norma;
            }

            // Base parsing runs before the link event, so the base change event (forwarded through
            // EventRR) reaches listeners first.
            base.SetStatusBytes(b1, b2);

            if ((ls != this.link)
                && (EventRR != null))
            {
                // Link events carry sensor number 0. This method only sets Norma or Failure, so
                // the alarm flag is true exactly when the link has just become Failure.
                EventRR(this, AdressRR, 0, this.link.GetDescription(),
                    (!((this.link == StateLink.None) || (this.link == StateLink.Norma))));
            }
        }

        /// <summary>
        /// Переопределяем строку описания
        /// </summary>
        public override string StatusDescription
        {
            get
            {
                // для ПУО выводим общее, для РР - с учетом статусов РОКОТ

                string result = "";

                // With link Norma the text is the link description followed by the base mode,
                // power and line summary. Other known link states show only the link description.
                switch (this.link)
                {
                    case StateLink.Norma:
                        result = link.GetDescription();
                        result = result  + ", " + base.StatusDescription;
                        break;

                    case StateLink.Failure:
                    case StateLink.None:
                    case StateLink.NoData:
                        result = link.GetDescription();
                        break;

                    default:
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Фильтруем цвет для элементой управления (и выпадающего списка тоже)
        /// </summary>
        public System.Drawing.Color GetColorStatus
        {
            get
            {
                // Power and line checks matter only while the link is Norma. For example, a Norma
                // link with 220 V failed gives MistyRose, while a Failure link gives Red whatever
                // the power state.
                switch (this.link)
                {
                    case StateLink.Norma:
                        if ((AC220v == StatePower.Norma) && (AkkB == StatePower.Norma))
                        {
                            if (((ControlLine1 == StateControlLine.Norma) || (ControlLine1 == StateControlLine.Alarm))
                                && ((ControlLine2 == StateControlLine.Norma) || (ControlLine2 == StateControlLine.Alarm)))
                            {
                                return System.Drawing.Color.LightGreen;
                            }
                        }
                        return System.Drawing.Color.MistyRose;

                    case StateLink.Failure:
                        return System.Drawing.Color.Red;

                    case StateLink.NoData:
                        return System.Drawing.Color.Coral;

                    case StateLink.None:
                        return System.Drawing.Color.LightGray;
                    default:
                        break;
                }

                // Reached only for values outside the declared StateLink members.
                return System.Drawing.Color.White;

            }
        }


      

        /// <summary>
        /// Событие смены состояний линий при переопросе
        /// </summary>
        public event DelegatOfEventAS EventRR;
    }
}
