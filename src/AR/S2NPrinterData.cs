using System;

namespace EllaDex.IF.AR {
    /// <summary>
    /// Clase que contiene los datos relacionados con la impresora fiscal
    /// del tipo S2N (CYTAVIA50N, CYTAVIA80N)
    /// </summary>
    public class S2NPrinterData {
        /// <summary>
        /// Subtotal de las ventas no gravadas
        /// </summary>
        public double NotImposedSalesSubtotal { get; private set; }
        /// <summary>
        /// Campo fiscal 1
        /// </summary>
        public string FixedField1 { get; private set; }
        /// <summary>
        /// Campo fiscal 2
        /// </summary>
        public string FixedField2 { get; private set; }

        /// <summary>
        /// Campo fiscal 3
        /// </summary>
        public string FixedField3 { get; private set; }
        /// <summary>
        /// Campo fiscal 4
        /// </summary>
        public string FixedField4 { get; private set; }

        /// <summary>
        /// Cantidad de productos registrados
        /// </summary>
        public int ItemsQuantity { get; private set; }

        /// <summary>
        /// Monto a pagar
        /// </summary>
        public double PayableAmmount { get; private set; }

        /// <summary>
        /// Cantidad de pagos recibidos
        /// </summary>
        public int PaymentsQuantity { get; private set; }

        /// <summary>
        /// Tipo de documento
        /// </summary>
        public int DocumentType { get; private set; }

        /// <summary>
        /// Constructor que recibe una trama bien formada
        /// </summary>
        /// <param name="trama"></param>
        internal S2NPrinterData(string trama) {
            // Null, empty and one-character frames leave every property at its default.
            if(trama != null && trama.Length > 1) {
                // A first line under three characters or a missing line is skipped quietly. Bad
                // numbers still throw.
                try {
                    string[] _tramaSeparada = trama.Split('\n');
                    if(_tramaSeparada.Length > 1) {
                        int _currentPosition = 0;
                        // Get and Set NotImposedSalesSubtotal
                        this.NotImposedSalesSubtotal = Utilities.ToDouble(_tramaSeparada[_currentPosition].Substring(3));


                        _currentPosition++;

                        // Get and Set FixedField1
                        this.FixedField1 = _tramaSeparada[_currentPosition];
                        _currentPosition++;

                        // Get and Set FixedField2
                        this.FixedField2 = _tramaSeparada[_currentPosition];
                        _currentPosition++;

                        // Get and Set FixedField3
                        this.FixedField3 = _tramaSeparada[_currentPosition];
                        _currentPosition++;

                        // Get and Set FixedField4
                        this.FixedField4 = _tramaSeparada[_currentPosition];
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
