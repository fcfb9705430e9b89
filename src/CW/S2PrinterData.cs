/*
 * Parses a newline-separated reply into base and tax subtotals, an uninterpreted text field, an
 * article count, an amount payable, a payment count and a document type, all returned by read-only
 * getters. The internal constructor splits on '\n' and reads seven fixed positions in order
 * through private setters. It absorbs range and index errors, so a short reply leaves the later
 * fields at their defaults.
 */
using System;

namespace EllaDex.IF.CW
{
    public class S2PrinterData
    {
        private double subTotalBases;
        private double subTotalTax ;
        /// <summary>
        /// Holds the raw segment text at index 2; it is never parsed.
        /// </summary>
        private string dataDummy;
        private double amountPayable;
        private int numberPaymentsMade;
        /// <summary>
        /// The plain integer from index 6; this class does not map it to any named kind.
        /// </summary>
        private int typeDocument;
        private int quantityArticles;

        #region Getter
        public double SubTotalBases
        {
            get { return subTotalBases; }
        }

        public double SubTotalTax
        {
            get { return subTotalTax; }
        }

        public string DataDummy
        {
            get { return dataDummy; }
        }

        public double AmountPayable
        {
            get { return amountPayable; }
        }

        public int NumberPaymentsMade
        {
            get { return numberPaymentsMade; }
        }

        public int TypeDocument
        {
            get { return typeDocument; }
        }

        public int QuantityArticles
        {
            get { return quantityArticles; }
        }
#endregion


#region Setter
        private void setQuantityArticles(int value)
        {
            this.quantityArticles = value;
        }

        private void setSubTotalBases(double subTotalBases)
        {
            this.subTotalBases = subTotalBases;
        }

        private void setSubTotalTax(double subTotalTax)
        {
            this.subTotalTax = subTotalTax;
        }

        private void setDataDummy(string dataDummy)
        {
            this.dataDummy = dataDummy;
        }

        private void setAmountPayable(double amountPayable)
        {
            this.amountPayable = amountPayable;
        }

        private void setNumberPaymentsMade(int numberPaymentsMade)
        {
            this.numberPaymentsMade = numberPaymentsMade;
        }

        private void setTypeDocument(int type)
        {
            this.typeDocument = type;
        }
#endregion


        /// <summary>
        /// Only two lines are checked but seven are read; a shorter reply stops at the first
        /// missing index and the later values keep their defaults.
        /// </summary>
        internal S2PrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                try
                {
                    string[] temp = trama.Split('\n');

                    if (temp.Length > 1)
                    {
                        // The first two characters of the first segment are skipped before
                        // conversion. If that segment has fewer than two characters,
                        // ArgumentOutOfRangeException ends parsing with every field at its
                        // default.
                        setSubTotalBases(Utilities.ToDouble(temp[0].Substring(2)));
                        setSubTotalTax(Utilities.ToDouble(temp[1]));
                        setDataDummy(temp[2]);
                        // Int32.Parse throws FormatException on non-numeric text and
                        // OverflowException beyond the Int32 range. Neither is caught, so such a
                        // reply makes construction fail.
                        setQuantityArticles(Int32.Parse(temp[3]));
                        setAmountPayable(Utilities.ToDouble(temp[4]));
                        setNumberPaymentsMade(Int32.Parse(temp[5]));
                        setTypeDocument(Int32.Parse(temp[6]));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {

                }
                catch (IndexOutOfRangeException)
                {

                }
            }         
        }
    }
}
