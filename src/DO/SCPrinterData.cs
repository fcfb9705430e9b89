/*
 * Reads an integer from the second line of a newline-separated reply and exposes it as Caja. A
 * null, empty or one-line reply, or a second line that int.TryParse rejects, leaves it at 0.
 */
using System;

namespace EllaDex.IF.DO {
    public class SCPrinterData
    {

        private int _caja;

        public int Caja 
        { get { return _caja; } }

        internal SCPrinterData(string trama)
        {
            if ((trama == null) || (trama.Length <= 0))
            {
                return;
            }
            try
            {
                string[] strArray = trama.Split(new char[] { '\n' });
                if (strArray.Length > 1)
                {
                    int.TryParse(strArray[1], out _caja);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }
    }
}
