/*
 * Reads the header lines of the S8E reply into the read-only strings Header1 to Header8, in line
 * order.
 */
using System;

namespace EllaDex.IF.PA
{
    public class S8EPrinterData
    {
        #region Properties
        /// <summary>
        /// Each field stays null until the constructor sees enough lines, and none is reset
        /// afterwards.
        /// </summary>
        private string encabezado1, encabezado2, encabezado3, encabezado4, encabezado5, encabezado6, encabezado7, encabezado8;
        public string Header1 { get { return encabezado1; } }
        public string Header2 { get { return encabezado2; } }
        public string Header3 { get { return encabezado3; } }
        public string Header4 { get { return encabezado4; } }
        public string Header5 { get { return encabezado5; } }
        public string Header6 { get { return encabezado6; } }
        public string Header7 { get { return encabezado7; } }
        public string Header8 { get { return encabezado8; } }
        #endregion

        #region private set methods
        private void setEncabezado1(string Encabezado1)
        {
            this.encabezado1 = Encabezado1;
        }

        private void setEncabezado2(string Encabezado2)
        {
            this.encabezado2 = Encabezado2;
        }

        private void setEncabezado3(string Encabezado3)
        {
            this.encabezado3 = Encabezado3;
        }

        private void setEncabezado4(string Encabezado4)
        {
            this.encabezado4 = Encabezado4;
        }

        private void setEncabezado5(string Encabezado5)
        {
            this.encabezado5 = Encabezado5;
        }

        private void setEncabezado6(string Encabezado6)
        {
            this.encabezado6 = Encabezado6;
        }

        private void setEncabezado7(string Encabezado7)
        {
            this.encabezado7 = Encabezado7;
        }

        private void setEncabezado8(string Encabezado8)
        {
            this.encabezado8 = Encabezado8;
        }
        #endregion

        /// <summary>
        /// Exactly eight lines are expected, and the first has a 3-character prefix. A reply with
        /// fewer lines leaves every header null.
        /// </summary>
        internal S8EPrinterData(string trama)
        {
            if (trama != null)
            {
                // The reply is split on '\n' only, so any '\r' stays in the lines. Lines past the
                // eighth are ignored.
                string[] words = trama.Split('\n');
                if (words.Length >= 8)
                {
                    // Example: a first line "XYZTicket" gives Header1 "Ticket". A first line under
                    // three characters throws ArgumentOutOfRangeException, which is not caught
                    // here.
                    setEncabezado1(words[0].Substring(3));
                    setEncabezado2(words[1]);
                    setEncabezado3(words[2]);
                    setEncabezado4(words[3]);
                    setEncabezado5(words[4]);
                    setEncabezado6(words[5]);
                    setEncabezado7(words[6]);
                    setEncabezado8(words[7]);
                }
            } 
        }
    }
}
