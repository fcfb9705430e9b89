using System;

namespace EllaDex.IF.DO {
    public class ShPrinterData {

        /// <summary>
        /// Every value starts as an empty string, which is what remains for a null or empty reply.
        /// </summary>
        private string modelCode = string.Empty;
        private string pcbCode = string.Empty;
        private string mcuCode = string.Empty;
        private string country = string.Empty;
        private string subversion = string.Empty;

        public string ModelCode {
            get {
                return modelCode;
            }
        }

        public string PcbCode {
            get {
                return pcbCode;
            }
        }

        public string McuCode {
            get {
                return mcuCode;
            }
        }

        public string Country {
            get {
                return country;
            }
        }

        public string Subversion {
            get {
                return subversion;
            }
        }

        private void SetModelCode(string value) {
            this.modelCode = value;
        }

        private void SetPcbCode(string value) {
            this.pcbCode = value;
        }

        private void SetMcuCode(string value) {
            this.mcuCode = value;
        }

        private void SetCountry(string value) {
            this.country = value;
        }

        private void SetSubversion(string value) {
            this.subversion = value;
        }


        internal ShPrinterData(string trama) {
            if ((trama == null) || (trama.Length <= 0)) {
                return;
            }
            try {
                // Lines are stored as they are, without trimming. A reply with fewer than six
                // lines throws IndexOutOfRangeException at the first missing line, which is
                // caught. With three lines, for example, ModelCode and PcbCode are set and the
                // other three stay empty.
                string[] strArray = trama.Split(new char[] { '\n' });
                this.SetModelCode(strArray[1]); 
                this.SetPcbCode(strArray[2]); 
                this.SetMcuCode(strArray[3]); 
                this.SetCountry(strArray[4]); 
                this.SetSubversion(strArray[5]); 
            }
            catch (ArgumentOutOfRangeException) {
            }
            catch (IndexOutOfRangeException) {
            }
        }
    }
}
