using System;

namespace EllaDex.IF.CW {
    public class AcumuladosX {
        #region Attributes
        private double cumulativeExempt;

        private double rateTaxBase1;
        private double rateTaxBase2;
        private double rateTaxBase3;
        private double rateTaxBase4;
        private double rateTaxBase5;
        private double rateTaxBase6;
        private double rateTaxBase7;
        private double rateTaxBase8;
        private double rateTaxBase9;
        private double rateTaxBase10;

        private double taxRate1;
        private double taxRate2;
        private double taxRate3;
        private double taxRate4;
        private double taxRate5;
        private double taxRate6;
        private double taxRate7;
        private double taxRate8;
        private double taxRate9;
        private double taxRate10;

        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Only code in the same assembly can build an instance, and no field changes after this
        /// constructor because every property has only a getter.
        /// </summary>
        internal AcumuladosX(string trama) {
            // The try with an empty catch discards any exception from the split or the
            // conversions, so construction itself does not fail on bad input.
            try {
                // A null or empty string skips parsing entirely and leaves all 21 fields at 0.
                if (trama != null && trama.Length > 0) {
                    String[] valores = trama.Split('\n');
                    // At least 21 lines are needed; with 20 or fewer nothing is assigned, and
                    // lines past index 20 are ignored, so a 25-line text uses only its first 21.
                    if (valores.Length >= 21) {
                        // Assignments run in index order, so if a conversion throws, the fields
                        // before it keep their parsed values and the rest stay 0.
                        this.cumulativeExempt = Utilities.ToDouble(valores[0]);
                        this.rateTaxBase1 = Utilities.ToDouble(valores[1]);
                        this.rateTaxBase2 = Utilities.ToDouble(valores[2]);
                        this.rateTaxBase3 = Utilities.ToDouble(valores[3]);
                        this.rateTaxBase4 = Utilities.ToDouble(valores[4]);
                        this.rateTaxBase5 = Utilities.ToDouble(valores[5]);
                        this.rateTaxBase6 = Utilities.ToDouble(valores[6]);
                        this.rateTaxBase7 = Utilities.ToDouble(valores[7]);
                        this.rateTaxBase8 = Utilities.ToDouble(valores[8]);
                        this.rateTaxBase9 = Utilities.ToDouble(valores[9]);
                        this.rateTaxBase10 = Utilities.ToDouble(valores[10]);
                        this.taxRate1 = Utilities.ToDouble(valores[11]);
                        this.taxRate2 = Utilities.ToDouble(valores[12]);
                        this.taxRate3 = Utilities.ToDouble(valores[13]);
                        this.taxRate4 = Utilities.ToDouble(valores[14]);
                        this.taxRate5 = Utilities.ToDouble(valores[15]);
                        this.taxRate6 = Utilities.ToDouble(valores[16]);
                        this.taxRate7 = Utilities.ToDouble(valores[17]);
                        this.taxRate8 = Utilities.ToDouble(valores[18]);
                        this.taxRate9 = Utilities.ToDouble(valores[19]);
                        this.taxRate10 = Utilities.ToDouble(valores[20]);
                    }
                }
            } catch { }
        }
        #endregion
        #region Accessors and Modifiers
        /// <summary>
        /// Each property below returns its field as parsed by the constructor, with 0 standing for
        /// absent or unparsed input.
        /// </summary>
        public double CumulativeExempt {
            get {
                return this.cumulativeExempt;
            }
        }

        public double RateTaxBase1 {
            get {
                return this.rateTaxBase1;
            }
        }

        public double RateTaxBase2 {
            get {
                return this.rateTaxBase2;
            }
        }

        public double RateTaxBase3 {
            get {
                return this.rateTaxBase3;
            }
        }

        public double RateTaxBase4 {
            get {
                return this.rateTaxBase4;
            }
        }

        public double RateTaxBase5 {
            get {
                return this.rateTaxBase5;
            }
        }

        public double RateTaxBase6 {
            get {
                return this.rateTaxBase6;
            }
        }

        public double RateTaxBase7 {
            get {
                return this.rateTaxBase7;
            }
        }

        public double RateTaxBase8 {
            get {
                return this.rateTaxBase8;
            }
        }

        public double RateTaxBase9 {
            get {
                return this.rateTaxBase9;
            }
        }

        public double RateTaxBase10 {
            get {
                return this.rateTaxBase10;
            }
        }

        public double TaxRate1 {
            get {
                return this.taxRate1;
            }
        }

        public double TaxRate2 {
            get {
                return this.taxRate2;
            }
        }

        public double TaxRate3 {
            get {
                return this.taxRate3;
            }
        }

        public double TaxRate4 {
            get {
                return this.taxRate4;
            }
        }

        public double TaxRate5 {
            get {
                return this.taxRate5;
            }
        }

        public double TaxRate6 {
            get {
                return this.taxRate6;
            }
        }

        public double TaxRate7 {
            get {
                return this.taxRate7;
            }
        }

        public double TaxRate8 {
            get {
                return this.taxRate8;
            }
        }

        public double TaxRate9 {
            get {
                return this.taxRate9;
            }
        }

        public double TaxRate10 {
            get {
                return this.taxRate10;
            }
        }
        #endregion
    }
}
