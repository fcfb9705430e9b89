/*
 * Turns printer number strings whose last two digits are implied hundredths into double or decimal
 * values.
 */
namespace EllaDex.IF
{
    class Utilities
    {
        // Metodo apropiado para añadirle el punto decimal y el signo a un printerRealNumber
        internal static double ToDouble(string printerRealNumberBuffer)
        {
            // "12345" gives 123 + 45/100 = 123.45; for "-12345" the fraction is subtracted, giving
            // -123.45. Strings shorter than three characters leave no integer part, so Substring
            // or Parse throws.
            int decLoc = printerRealNumberBuffer.Length - 2;
            double valDouble;
            valDouble = double.Parse(printerRealNumberBuffer.Substring(0, decLoc));
            if (printerRealNumberBuffer.StartsWith("-"))
                valDouble = valDouble - (double.Parse(printerRealNumberBuffer.Substring(decLoc)) / 100);
            else
                valDouble = valDouble + (double.Parse(printerRealNumberBuffer.Substring(decLoc)) / 100);

            return valDouble;
        }

        internal static decimal ToDecimal(string printerRealNumberBuffer)
        {
            int decLoc = printerRealNumberBuffer.Length - 2;
            decimal valDecimal;
            valDecimal = decimal.Parse(printerRealNumberBuffer.Substring(0, decLoc));
            if (printerRealNumberBuffer.StartsWith("-"))
                valDecimal = valDecimal - (decimal.Parse(printerRealNumberBuffer.Substring(decLoc))/ 100);
            else
                valDecimal = valDecimal + (decimal.Parse(printerRealNumberBuffer.Substring(decLoc)) / 100);

            return valDecimal;
        }
    }
}
