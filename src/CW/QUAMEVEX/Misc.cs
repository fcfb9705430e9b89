using System;
using System.Collections.Generic;
using System.Linq;

namespace EllaDex.IF.CW.QUAMEVEX
{
    class Misc
    {
        /// <summary>
        /// Usar para obtener un listado partiendo de la fecha inicial hasta la final.
        /// </summary>
        internal static DateTime[] RangeOfDaysBetweenTwoDates(DateTime inicial, DateTime final)
        {
            List<DateTime> listado = new List<DateTime>();

            inicial = inicial.Date;
            final = final.Date;

            // Times are dropped first, so both ends count by whole day, inclusively: the 30th to
            // the 1st of the next month gives three dates. The do-while always returns at least
            // the start date, even when the end is earlier.
            do
            {
                listado.Add(inicial);
                inicial = inicial.AddDays(1);
            } while (inicial <= final);

            return listado.ToArray();
        }
    }
}
