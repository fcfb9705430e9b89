/*
 * Holds a printer status read as two numeric codes, their text descriptions and a flag about the
 * error code, all fixed at construction.
 */
namespace EllaDex.IF
{
    /// <summary>
    /// Estado de la impresora leído por GetPrinterStatus
    /// </summary>
    public class PrinterStatus
    {
        /// <summary>
        /// Values are stored as passed, with no checks, and the get-only properties keep them
        /// unchanged afterwards.
        /// </summary>
        public PrinterStatus(int status, int error, bool errorValid, string statusDescription, string errorDescription)
        {
            Status = status;
            Error = error;
            ErrorValid = errorValid;
            StatusDescription = statusDescription;
            ErrorDescription = errorDescription;
        }

        public int Status { get; }
        public int Error { get; }
        public bool ErrorValid { get; }
        public string StatusDescription { get; }
        public string ErrorDescription { get; }
    }
}
