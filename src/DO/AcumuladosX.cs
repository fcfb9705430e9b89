/*
 * Parses one newline-separated reply into eleven read-only numbers: an exempt total, five tax
 * bases and five tax rates. The constructor is the only writer of the private fields, and each
 * getter returns its field exactly as parsed.
 */
using System;

namespace EllaDex.IF.DO
{
    public class AcumuladosX
    {

        public double CumulativeExc
        { get { return cumulativeExc; } }

        public double RateTaxBase1
        { get { return rateTaxBase1; } }

        public double RateTaxBase2
        { get { return rateTaxBase2; } }

        public double RateTaxBase3
        { get { return rateTaxBase3; } }

        public double RateTaxBase4
        { get { return rateTaxBase4; } }

        public double RateTaxBase5
        { get { return rateTaxBase5; } }

        public double TaxRate1
        { get { return taxRate1; } }

        public double TaxRate2
        { get { return taxRate2; } }

        public double TaxRate3
        { get { return taxRate3; } }

        public double TaxRate4
        { get { return taxRate4; } }

        public double TaxRate5
        { get { return taxRate5; } }

        /// <summary>
        /// Each field keeps its default of 0 unless the constructor reaches and converts its line.
        /// </summary>
        double cumulativeExc;
        double rateTaxBase1;
        double rateTaxBase2;
        double rateTaxBase3;
        double rateTaxBase4;
        double rateTaxBase5;
        double taxRate1;
        double taxRate2;
        double taxRate3;
        double taxRate4;
        double taxRate5;

        /// <summary>
        /// Line 0 is the exempt total, lines 1-5 are tax bases 1-5, and lines 6-10 are tax rates
        /// 1-5, in the same order as the fields. All values stay 0 for a null or empty reply, or
        /// for one with fewer than eleven lines.
        /// </summary>
        internal AcumuladosX(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                try
                {
                    string[] strArray = trama.Split(new char[] { '\n' });
                    // Lines after index 10 are never read, so a reply with extra lines parses the
                    // same as one with exactly eleven.
                    if (strArray.Length >= 11)
                    {
                        this.cumulativeExc = Utilities.ToDouble(strArray[0]);
                        this.rateTaxBase1 = Utilities.ToDouble(strArray[1]);
                        this.rateTaxBase2 = Utilities.ToDouble(strArray[2]);
                        this.rateTaxBase3 = Utilities.ToDouble(strArray[3]);
                        this.rateTaxBase4 = Utilities.ToDouble(strArray[4]);
                        this.rateTaxBase5 = Utilities.ToDouble(strArray[5]);
                        this.taxRate1 = Utilities.ToDouble(strArray[6]);
                        this.taxRate2 = Utilities.ToDouble(strArray[7]);
                        this.taxRate3 = Utilities.ToDouble(strArray[8]);
                        this.taxRate4 = Utilities.ToDouble(strArray[9]);
                        this.taxRate5 = Utilities.ToDouble(strArray[10]);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
