/*
 * Reads a reply into ten tax type/value pairs and a 64-entry integer flag array. The constructor
 * splits on '\n'. Segments 0 to 9 each give a single-digit type followed by a numeric value, and
 * segment 10 is cut into 64 two-character integers. Fields are written in order as parsing
 * proceeds, so a range or index error stops the work with earlier pairs filled and the rest at
 * zero. AllSystemFlags stays null unless every flag parses.
 */
using System;

namespace EllaDex.IF.CW
{
    public class S3PrinterData
    {
        /// <summary>
        /// Each type comes from Int32.TryParse, which writes 0 when the digit is not numeric. A
        /// type of 0 therefore cannot be told apart from an unparsable one.
        /// </summary>
        private int typeTax1 ;
        private double tax1;

        private int typeTax2 ;
        private double tax2;

        private int typeTax3 ;
        private double tax3;

        private int typeTax4 ;
        private double tax4;

        private int typeTax5 ;
        private double tax5;

        private int typeTax6 ;
        private double tax6;

        private int typeTax7 ;
        private double tax7;

        private int typeTax8 ;
        private double tax8;

        private int typeTax9 ;
        private double tax9;

        private int typeTax10 ;
        private double tax10;

        /// <summary>
        /// Null until all 64 flags parse; after that it holds exactly 64 entries.
        /// </summary>
        private Int32[] systemFlags;

        #region Getter
        public int TypeTax1
        {
            get { return typeTax1; }
        }

        public double Tax1
        {
            get { return tax1; }
        }

        public int TypeTax2
        {
            get { return typeTax2; }
        }

        public double Tax2
        {
            get { return tax2; }
        }

        public int TypeTax3
        {
            get { return typeTax3; }
        }

        public double Tax3
        {
            get { return tax3; }
        }

        public int TypeTax4
        {
            get { return typeTax4; }
        }

        public double Tax4
        {
            get { return tax4; }
        }

        public int TypeTax5
        {
            get { return typeTax5; }
        }

        public double Tax5
        {
            get { return tax5; }
        }

        public int TypeTax6
        {
            get { return typeTax6; }
        }

        public double Tax6
        {
            get { return tax6; }
        }

        public int TypeTax7
        {
            get { return typeTax7; }
        }

        public double Tax7
        {
            get { return tax7; }
        }

        public int TypeTax8
        {
            get { return typeTax8; }
        }

        public double Tax8
        {
            get { return tax8; }
        }

        public int TypeTax9
        {
            get { return typeTax9; }
        }

        public double Tax9
        {
            get { return tax9; }
        }

        public int TypeTax10
        {
            get { return typeTax10; }
        }

        public double Tax10
        {
            get { return tax10; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes what later
        /// readers of this property see.
        /// </summary>
        public Int32[] AllSystemFlags
        {
            get { return systemFlags; }
        }
#endregion


#region Setter
        /// <summary>
        /// Called only once the flag array is complete. The tax pairs bypass setters and are
        /// written straight into their fields.
        /// </summary>
        private void setSystemFlags0to63(Int32[] pSystemFlags)
        {
            this.systemFlags = pSystemFlags;
        }
#endregion


        internal S3PrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                try
                {
                    string[] temp = trama.Split('\n');

                    // Only two segments are checked, while eleven are read. A missing segment
                    // surfaces as IndexOutOfRangeException, which is caught below.
                    if (temp.Length > 1)
                    {
                        // The first segment has two leading characters that are skipped, so its
                        // type digit sits at index 2 and its value starts at index 3. For example,
                        // "##318.00" gives type 3 and value text "18.00".
                        Int32.TryParse(temp[0].Substring(2, 1), out typeTax1);
                        tax1 = Utilities.ToDouble(temp[0].Substring(3));

                        // Segments 1 to 9 have no prefix: the first character is the type and the
                        // remainder is the value. For example, "218.00" gives type 2 and value
                        // text "18.00".
                        Int32.TryParse(temp[1].Substring(0, 1), out typeTax2);
                        tax2 = Utilities.ToDouble(temp[1].Substring(1));

                        Int32.TryParse(temp[2].Substring(0, 1), out typeTax3);
                        tax3 = Utilities.ToDouble(temp[2].Substring(1));

                        Int32.TryParse(temp[3].Substring(0, 1), out typeTax4);
                        tax4 = Utilities.ToDouble(temp[3].Substring(1));

                        Int32.TryParse(temp[4].Substring(0, 1), out typeTax5);
                        tax5 = Utilities.ToDouble(temp[4].Substring(1));

                        Int32.TryParse(temp[5].Substring(0, 1), out typeTax6);
                        tax6 = Utilities.ToDouble(temp[5].Substring(1));

                        Int32.TryParse(temp[6].Substring(0, 1), out typeTax7);
                        tax7 = Utilities.ToDouble(temp[6].Substring(1));

                        Int32.TryParse(temp[7].Substring(0, 1), out typeTax8);
                        tax8 = Utilities.ToDouble(temp[7].Substring(1));

                        Int32.TryParse(temp[8].Substring(0, 1), out typeTax9);
                        tax9 = Utilities.ToDouble(temp[8].Substring(1));

                        Int32.TryParse(temp[9].Substring(0, 1), out typeTax10);
                        tax10 = Utilities.ToDouble(temp[9].Substring(1));

                        // Segment 10 is read as 64 fixed-width fields, so it needs at least 128
                        // characters; anything past 128 is ignored. A non-numeric pair makes
                        // Int32.Parse throw FormatException, which is not caught here.
                        Int32 total = 64;
                        Int32[] flags = new Int32[total];
                        int start = 0;
                       
                        for(int i=0 ; i<total ; i++)
                        {
                            // A line shorter than 128 characters throws
                            // ArgumentOutOfRangeException, which is caught, so the partly filled
                            // array is never passed to the setter.
                            flags[i] = Int32.Parse(temp[10].Substring(start, 2));
                            // Advancing by two means flag i comes from characters 2i and 2i+1. For
                            // example, a segment starting "0100" gives flags[0] = 1 and flags[1] =
                            // 0.
                            start = start + 2;
                        }
                        setSystemFlags0to63(flags);
                    }
                }
                catch (ArgumentOutOfRangeException )
                {

                }
                catch (IndexOutOfRangeException)
                {

                }
            }           
        }
    }
}
