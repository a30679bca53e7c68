/*
 * Defines the state enums used for devices, power, control lines and link, each labelled with a
 * Description attribute. It also defines an extension that turns any enum value into that label,
 * and Rokot and RR use it to build event and status strings.
 */
using System;
using System.ComponentModel; 

namespace SelvaVan
{
    /// <summary>
    /// Текущий режим оборудования
    /// </summary>
    public enum StateMode
    {
        [Description("Рабочий режим")] OperatingMode,
        [Description("Режим прописывания")] PrescribingMode
    }

    /// <summary>
    /// Состояние источника питания
    /// </summary>
    public enum StatePower
    {
        [Description("Норма")] Norma,
        [Description("Разряд")] Discharge,
        [Description("Отсутствует")] Failure
    }

    /// <summary>
    /// Состояние источника литания
    /// </summary>
    public enum StateAB
    {
        [Description("Основная")] Main,
        [Description("Резервная")] Rezerv
    }
    /// <summary>
    /// Состояние линии управления
    /// </summary>
    public enum StateControlLine
    {
        [Description("Норма")] Norma,
        [Description("Сработка")] Alarm,
        [Description("Короткое замыкание")] ElectricalShort,
        [Description("Обрыв линии")] WireBreak
    }

    /// <summary>
    /// Статус связи с РР
    /// </summary>
    public enum StateLink
    {
        [Description("На связи")] Norma,
        [Description("Нет связи")] Failure,
        [Description("Контролируется, но нет данных")] NoData,
        [Description("Не контролируется")] None
    }

    public static class EnumExtention
    {

        public static string GetDescription(this Enum value)
        {
            // ToString gives the member name, which is then looked up as a field of the enum type.
            return getDescription(value.GetType(), value.ToString());
        }
        static string getDescription(Type typeValue, string strValue)
        {
            System.Reflection.FieldInfo fi = typeValue.GetField(strValue);

            // An undefined numeric value such as (StatePower)7 stringifies as "7", finds no field
            // and returns "Enum (7)".
            if (fi == null)
            {
                return "Enum (" + strValue + ")";
            }

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Only the first Description attribute is used.
            if (attributes != null && attributes.Length > 0)
            {
                string value = attributes[0].Description;
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }

            // Falls back to the member name when there is no Description or it is empty.
            return strValue;
        }


    }
}
