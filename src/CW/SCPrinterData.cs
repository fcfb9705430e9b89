/*
 * Reads one integer from the second segment of a newline-separated reply and returns it as Caja;
 * the first segment is ignored. Non-numeric text or fewer than two segments leave Caja at 0,
 * because int.TryParse writes 0 on failure and never throws.
 */
using System;

namespace EllaDex.IF.CW
{
    public class SCPrinterData
    {
        private int _caja;

        public int Caja
        {
            get { return _caja; }            
        }

        internal SCPrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                string[] t = trama.Split('\n');                

                if (t.Length > 1)
                {
                    try
                    {
                        int.TryParse(t[1], out _caja);                        
                    }
                    catch (ArgumentOutOfRangeException)
                    {

                    }
                }
            }
        }
    }
}
