using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace SelvaVan
{
    /// <summary>
    /// ПУО = РОКОТ + РР + АС
    /// </summary>
    public class PUO : Rokot
    {
        public List<RR> ListRR;
        public string IDsystem;              // уникальный номер системы

        /// <summary>
        /// Address 1 goes to the base, so AdressRR of this unit is always 1, and the RR units below
        /// start at 2.
        /// </summary>
        public PUO()
            : base(1)
        {
            IDsystem = "";
            // Рокот для системы
            this.EventRocot += PUO_EventRocot;

            // Датчики АС
            ListAS = new List<AS>();
            // This loop makes 50 entries. The first argument is this unit's address 1, and the
            // second runs 1..50.
            for (int i = 0; i < 50; i++)
            {
                AS as1 = new AS(1,i + 1);
                
                as1.EventAS += as1_EventAS;
                ListAS.Add(as1);
            }

            // РР с 2 до 17 - основной список и подсистемы
            ListRR = new List<RR>();
            // The upper bound is exclusive, so this builds 15 RR units with addresses 2..16.
            for (int i = 2; i < 17; i++)
            {
                RR r = new RR(i);
                r.EventRR += rr_EventRocot;
                ListRR.Add(r);
            }     
        }

        // Делегат для работы событийной модели
        public delegate void DelegatOfEventPuo(object source, int numRR, int numAS, string DescriptionEvent,Boolean Alarm);



        /// <summary>
        /// Пересылает события от РОКОТ родителя
        /// </summary>
        private void rr_EventRocot(object source, int numRR, int numAS, string DescriptionEvent, bool Alarm)
        {
            // All three forwarders pass their arguments on unchanged. They raise nothing when
            // EventPUO has no subscribers.
            if (EventPUO != null)
            {
                EventPUO(source, numRR, numAS, DescriptionEvent, Alarm);
            }
        }

        /// <summary>
        /// Пересылает события от РОКОТ родителя
        /// </summary>
        private void PUO_EventRocot(object source, int numRR, int numAS,string DescriptionEvent,Boolean Alarm)
        {
            if (EventPUO != null)
            {
                EventPUO(source, numRR, numAS, DescriptionEvent,Alarm);
            }
        }

        /// <summary>
        /// Пересылает события от АС  РОКОТ родителя
        /// </summary>
        private void as1_EventAS(object source, int numRR, int numAS,string DescriptionEvent,Boolean Alarm )
        {
            if (EventPUO != null)
            {
                EventPUO(source, numRR, numAS, DescriptionEvent, Alarm);
            }
        }

        /// <summary>
        /// Событие должно вызываться, если сменился режим дежурство или обслуживание
        /// </summary>
        public event DelegatOfEventPuo EventPUO;

        /// <summary>
        /// Получение отфильтрованного цвета, который отображает на карте
        /// текущий статус системы
        /// </summary>
        public System.Drawing.Color GetColorStatus
        {
            get
            {
                // Green needs both 220 V and battery at Norma, so Discharge turns it MistyRose. A
                // line in Alarm still counts as green; only short or break on either line fails
                // the test.
                if ((AC220v == StatePower.Norma) && (AkkB == StatePower.Norma))
                {
                    if (((ControlLine1 == StateControlLine.Norma) || (ControlLine1 == StateControlLine.Alarm))
                        && ((ControlLine2 == StateControlLine.Norma) || (ControlLine2 == StateControlLine.Alarm)))
                    {
                        return System.Drawing.Color.LightGreen;
                    }  
                }
                return System.Drawing.Color.MistyRose;
            }
        }

        /// <summary>
        /// Возвращает количество устройств которые находятся в режиме прописывания на данном ПУО
        /// </summary>
        public int GetCountPrescribing 
        {
            get 
            {
                // This counts the unit itself plus every RR in prescribing mode, so the result
                // ranges 0..16.
                int result = 0;

                if (this.Mode == StateMode.PrescribingMode)
                {
                    result++;
                }

                foreach (RR rr in ListRR)
                {
                    if (rr.Mode == StateMode.PrescribingMode)
                    {
                        result++;
                    }
                }

                return result;
            }
        
        }
    
    }
}
