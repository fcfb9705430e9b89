/*
 * Reads the footer lines of the S8P reply into the read-only strings Footer1 to Footer8, in line
 * order.
 */
using System;

namespace EllaDex.IF.PA
{
    public class S8PPrinterData
    {
        #region Properties
        private string piedeTicket1, piedeTicket2, piedeTicket3, piedeTicket4, piedeTicket5, piedeTicket6, piedeTicket7, piedeTicket8;
        public string Footer1 { get { return piedeTicket1; } }
        public string Footer2 { get { return piedeTicket2; } }
        public string Footer3 { get { return piedeTicket3; } }
        public string Footer4 { get { return piedeTicket4; } }
        public string Footer5 { get { return piedeTicket5; } }
        public string Footer6 { get { return piedeTicket6; } }
        public string Footer7 { get { return piedeTicket7; } }
        public string Footer8 { get { return piedeTicket8; } }
        #endregion

        #region private set methods
        private void setPiedeTicket1(string PiedeTicket1)
        {
            this.piedeTicket1 = PiedeTicket1;
        }

        private void setPiedeTicket2(string PiedeTicket2)
        {
            this.piedeTicket2 = PiedeTicket2;
        }

        private void setPiedeTicket3(string PiedeTicket3)
        {
            this.piedeTicket3 = PiedeTicket3;
        }

        private void setPiedeTicket4(string PiedeTicket4)
        {
            this.piedeTicket4 = PiedeTicket4;
        }

        private void setPiedeTicket5(string PiedeTicket5)
        {
            this.piedeTicket5 = PiedeTicket5;
        }

        private void setPiedeTicket6(string PiedeTicket6)
        {
            this.piedeTicket6 = PiedeTicket6;
        }

        private void setPiedeTicket7(string PiedeTicket7)
        {
            this.piedeTicket7 = PiedeTicket7;
        }

        private void setPiedeTicket8(string PiedeTicket8)
        {
            this.piedeTicket8 = PiedeTicket8;
        }
        #endregion

        internal S8PPrinterData(string trama)
        {
            if (trama != null)
            {
                // A null reply, or one with fewer than eight '\n'-separated lines, leaves all
                // eight footers null. Extra lines are ignored.
                string[] words = trama.Split('\n');
                if (words.Length >= 8)
                {
                    // The first line loses a three-character prefix, so "ABC" alone gives an empty
                    // Footer1. A shorter first line throws ArgumentOutOfRangeException out of the
                    // constructor.
                    setPiedeTicket1(words[0].Substring(3));
                    setPiedeTicket2(words[1]);
                    setPiedeTicket3(words[2]);
                    setPiedeTicket4(words[3]);
                    setPiedeTicket5(words[4]);
                    setPiedeTicket6(words[5]);
                    setPiedeTicket7(words[6]);
                    setPiedeTicket8(words[7]);
                }
            }
        }
    }
}
