using System;

namespace EllaDex.IF.AR {
    /// <summary>
    /// Clase que contiene los datos relacionados con la impresora fiscal
    /// del tipo S2XX (CYTAVIA100, CYTAVIA110F, CYTAVIA200, CYTAVIA200F, CYTAVIA220, CYTAVIA250, CYTAVIA282F, CYTAVIA282T, CYTAVIA300F1)
    /// </summary>
    public class S2XXPrinterData {
        /// <summary>
        /// Gets the taxed sales subtotal
        /// </summary>
        public double ImposedSalesSubtotal { get; private set; }

        /// <summary>
        /// Gets the fixed case field 1
        /// </summary>
        public string FixedField1 { get; private set; }
        /// <summary>
        /// Gets the fixed case field 2
        /// </summary>
        public string FixedField2 { get; private set; }
        /// <summary>
        /// Gets the fixed case field 3
        /// </summary>
        public string FixedField3 { get; private set; }
        /// <summary>
        /// Gets the taxes subtotal fiscal case field with the mentioned taxes incorporated according to the products 
        /// current rate
        /// </summary>
        public string TaxesSubtotalCurrentRate { get; private set; }

        /// <summary>
        /// Gets the registered items quantity
        /// </summary>
        public int ItemsQuantity { get; private set; }

        /// <summary>
        /// Gets the payable ammount
        /// </summary>
        public double PayableAmmount { get; private set; }

        /// <summary>
        /// Gets the payments quantity
        /// </summary>
        public int PaymentsQuantity { get; private set; }

        /// <summary>
        /// Gets the Document type
        /// </summary>
        public int DocumentType { get; private set; }

        /// <summary>
        /// Constructor, recives a well formed frame
        /// </summary>
        internal S2XXPrinterData(string trama) {
            // Frames of 0 or 1 characters, and null, leave every property at its default.
            if(trama != null && trama.Length > 1) {
                try {
                    string[] _tramaSeparada = trama.Split('\n');
                    // Only two lines are required here, yet nine are read. A short frame stops at
                    // the first missing index.
                    if(_tramaSeparada.Length > 1) {
                        int _currentPosition = 0;
                        // Get and Set ImposedSalesSubtotal
                        var _ImposedSalesSubtotal = _tramaSeparada[_currentPosition].Split(' ');
                        // The first line holds a space-separated prefix and value, and the value
                        // is the second token. For example, "XX 150.25" gives 150.25. A line with
                        // no space makes the index fail.
                        this.ImposedSalesSubtotal = Utilities.ToDouble(_ImposedSalesSubtotal[1]);
                        _currentPosition++;

                        // Get and Set FixedField1
                        this.FixedField1 = _tramaSeparada[_currentPosition];
                        _currentPosition++;

                        // Get and Set FixedField2
                        this.FixedField2 = _tramaSeparada[_currentPosition];
                        _currentPosition++;

                        // Get and Set TaxesSubtotalCurrentRate
                        this.TaxesSubtotalCurrentRate = _tramaSeparada[_currentPosition];
                        // In this family the tax subtotal line comes before the third fixed field,
                        // not after it.
                        _currentPosition++;

                        // Get and Set FixedField3
                        this.FixedField3 = _tramaSeparada[_currentPosition];
                        _currentPosition++;


                        // Get and Set ItemsQuantity
                        this.ItemsQuantity = int.Parse(_tramaSeparada[_currentPosition]);
                        _currentPosition++;

                        // Get and Set PayableAmmount
                        this.PayableAmmount = Utilities.ToDouble(_tramaSeparada[_currentPosition]);
                        _currentPosition++;

                        // Get and Set PaymentsQuantity
                        this.PaymentsQuantity = int.Parse(_tramaSeparada[_currentPosition]);
                        _currentPosition++;

                        // Get and Set DocumentType
                        this.DocumentType = int.Parse(_tramaSeparada[_currentPosition]);
                    }
                } catch(ArgumentOutOfRangeException) {
                } catch(IndexOutOfRangeException) {
                }
            }
        }
    }
}
