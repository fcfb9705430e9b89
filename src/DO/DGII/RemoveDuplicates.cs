/*
 * Drops a transaction whose NIF equals that of the last one let through, keeping that last one as
 * per-instance state. It also strips spaces from RNC text.
 */
namespace EllaDex.IF.DO.DGII
{
    public class RemoveDuplicates
    {

        #region Members

        private Transaccion oldTransaccion;

        #endregion

        #region Constructor

        public RemoveDuplicates()
        {
        }

        #endregion
        /// <summary>
        /// Null input returns null and leaves the remembered transaction as it was; any exception
        /// is rethrown as a plain Exception with only its message.
        /// </summary>
        public Transaccion Compare(Transaccion newTransccion)
        {
            if (newTransccion == null)
                return null;

            try
            {
                if (oldTransaccion == null)
                {
                    oldTransaccion = newTransccion;
                    return newTransccion;
                }

                if (oldTransaccion.NIF == newTransccion.NIF)
                    return null;
                else
                {
                    oldTransaccion = newTransccion;

                    return newTransccion;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
        /// <summary>
        /// Removes every space only when a double space is present: "1 2  3" becomes "123", while
        /// "1 2 3" is returned as is.
        /// </summary>
        public string removeTwiceSpaceRNC(string str)
        {
            if (str.Contains("  "))
            {
                return str.Replace(" ", "");
            }
            else { return str; }

        }
    }
}
