/*
 * Drives a device on a serial port. It opens the port and chooses a line-control mode from three
 * probes tried in turn. It sends numbered report and status commands and turns each reply into a
 * typed result object. It also fetches a long file reply, checks it with an XOR sum and appends it
 * to disk. Every report and status call follows one shape: call a base helper, take the reply from
 * shared base state (dataLectorFisc or an out string), then call ReiniciarVariables before
 * returning the result or throwing PrinterException with Estado. A small tFileSystem class wraps
 * one FileStream with open, read and write-to-path methods.
 */
#region

using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;

#endregion

namespace EllaDex.IF.AR
{
    /// <summary>
    /// The port, the reply state (dataLectorFisc, Estado, estado), the probes and the send helpers
    /// used below all come from BranevioCommon. This class sets the port up and wraps those helpers
    /// in typed calls.
    /// </summary>
    public class Branevio : BranevioCommon
    {
        /// <summary>
        /// Used by UploadCertCmd to append an accepted reply to a file. It is created once per
        /// instance and reused for every upload.
        /// </summary>
        private readonly IF.AR.Useful.FileSystem fs = new IF.AR.Useful.FileSystem();

        public Branevio()
        {
        }

        /// <summary>
        /// Opens at 9600 baud with 8 data bits, even parity and one stop bit, then picks a mode by
        /// trying three checks in a fixed order. The first check that succeeds sets the Usando
        /// flags and returns true. If none succeeds, or an IOException occurs, the port is closed
        /// and false is returned.
        /// </summary>
        public override bool OpenFpCtrl(string Puerto)
        {
            try
            {
                Port.PortName = Puerto;
                Port.BaudRate = 9600;
                Port.DataBits = 8;
                Port.StopBits = StopBits.One;
                Port.Parity = Parity.Even;

                // The buffer sizes must be set while the port is closed, because the SerialPort
                // setters throw InvalidOperationException once it is open. That is why they come
                // before Open.
                Port.ReadBufferSize = 2048;
                Port.WriteBufferSize = 1024;
                Port.WriteTimeout = 4000;
                // Text sent or read through the port's string methods is mapped one byte per
                // character with ISO-8859-15.
                Port.Encoding = System.Text.Encoding.GetEncoding("iso-8859-15");

                // Handlers are attached before Open so that events raised during the probes are
                // seen. A subscription left by an earlier call is removed first, so each handler
                // runs once per event.
                Port.DataReceived -= SerialPortReceiveEvent;
                Port.PinChanged -= pin_changedEvent;
                Port.DataReceived += SerialPortReceiveEvent;
                Port.PinChanged += pin_changedEvent;

                // Failures raised as IOException are handled by the catch below. Other exception
                // types from Open, such as UnauthorizedAccessException when access to the port is
                // denied, reach the caller.
                Port.Open();
                
                // Both output lines are raised before probing, so each probe starts from the same
                // line state. Handshake stays None, which keeps RtsEnable writable; with RTS
                // handshaking, setting RtsEnable throws.
                Port.DtrEnable = true;
                Port.RtsEnable = true;
                // The port name is recorded only after Open has succeeded.
                comPort = Puerto;
                Port.Handshake = Handshake.None;

                // Cleared before probing, so every path that returns false leaves
                // UsandoLineasControl false.
                UsandoLineasControl = false;
                // RTS/CTS is tried first. When it succeeds, the DSR/DTR probe never runs, so a
                // device that answers on both pairs ends up in RTS/CTS mode.
                if (ManipulaCTS_RTS())
                {
                    UsandoLineasControl = true;
                    UsandoRTS_CTS = true;
                    UsandoDSR_DTR = false;
                    return true;
                }

                if (ManipulaDSR_DTR())
                {
                    UsandoLineasControl = true;
                    UsandoRTS_CTS = false;
                    UsandoDSR_DTR = true;
                    return true;
                }

                // Last check: when CheckFPrinter succeeds the device is used without line control.
                // Both output lines, raised for the probes, are dropped again.
                if (CheckFPrinter())
                {
                    UsandoLineasControl = false;
                    Port.RtsEnable = false;
                    Port.DtrEnable = false;
                    return true;
                }

                // The port is closed on this path, so a later OpenFpCtrl call does not find this
                // Port already open from a failed attempt.
                Port.Close();
                return false;
            }
            catch (System.IO.IOException)
            {
                // Also reached when a probe throws after Open, so a port opened here is closed
                // before false is returned.
                Port.Close();
                return false;
            }
        }

        /// <summary>
        /// Same sequence as the single-argument overload, except that the baud rate comes from
        /// Baudios. A value of zero or less makes the BaudRate setter throw
        /// ArgumentOutOfRangeException, which is not caught and happens before the port is opened.
        /// </summary>
        public override bool OpenFpCtrl(string Puerto, int Baudios)
        {
            try
            {
                Port.PortName = Puerto;
                Port.BaudRate = Baudios;
                Port.DataBits = 8;
                Port.StopBits = StopBits.One;
                Port.Parity = Parity.Even;

                Port.ReadBufferSize = 2048;
                Port.WriteBufferSize = 1024;
                Port.WriteTimeout = 4000;
                Port.Encoding = System.Text.Encoding.GetEncoding("iso-8859-15");

                Port.DataReceived -= SerialPortReceiveEvent;
                Port.PinChanged -= pin_changedEvent;
                Port.DataReceived += SerialPortReceiveEvent;
                Port.PinChanged += pin_changedEvent;

                Port.Open();
                
                Port.DtrEnable = true;
                Port.RtsEnable = true;
                comPort = Puerto;
                Port.Handshake = Handshake.None;

                UsandoLineasControl = false;
                if (ManipulaCTS_RTS())
                {
                    UsandoLineasControl = true;
                    UsandoRTS_CTS = true;
                    UsandoDSR_DTR = false;
                    return true;
                }

                if (ManipulaDSR_DTR())
                {
                    UsandoLineasControl = true;
                    UsandoRTS_CTS = false;
                    UsandoDSR_DTR = true;
                    return true;
                }

                if (CheckFPrinter())
                {
                    UsandoLineasControl = false;
                    Port.RtsEnable = false;
                    Port.DtrEnable = false;
                    return true;
                }

                Port.Close();
                return false;
            }
            catch (System.IO.IOException)
            {
                Port.Close();
                return false;
            }
        }

        #region Informes

        /// <summary>
        /// Sends U0X00 through SubirDataReport. A result of zero or less resets the shared state
        /// and throws PrinterException with the current Estado. Otherwise the items collected in
        /// dataLectorFisc are walked and only the last one is kept. For example, with three
        /// collected items the third is parsed by FirstPackageClass.
        /// </summary>
        public ReportData.FirstPackageClass GetX01Report()
        {
            ReportData.FirstPackageClass Result; /* X01 */

            if (SubirDataReport("U0X00") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                // If dataLectorFisc holds no items, aux stays null and the result constructor
                // receives null.
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FirstPackageClass(aux);
                // The reset runs on both the success and the failure path, so the next command
                // starts from cleared shared state. If the constructor throws, this call is
                // skipped.
                ReiniciarVariables();
                return Result;
            }
           
        } /* X01 */

        /// <summary>
        /// Command numbers are offset by one: GetX02Report sends U0X01. In the same way every
        /// GetXnn sends U0X followed by nn minus one, up to GetX11Report sending U0X10.
        /// </summary>
        public ReportData.SecondPackageClass GetX02Report()
        {
            ReportData.SecondPackageClass Result; /* X02 */

            if (SubirDataReport("U0X01") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SecondPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
        }

        public ReportData.ThirdPackageClass GetX03Report()
        {
            ReportData.ThirdPackageClass Result; /* X03 */

            if (SubirDataReport("U0X02") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.ThirdPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
          
        } /* X03 */

        public ReportData.FourthPackageClass GetX04Report()
        {
            ReportData.FourthPackageClass Result; /* X04 */

            if (SubirDataReport("U0X03") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FourthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
            
        } /* X04 */

        public ReportData.FifthPackageClass GetX05Report()
        {
            ReportData.FifthPackageClass Result; /* X05 */

            if (SubirDataReport("U0X04") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FifthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }

           
        } /* X05 */

        public ReportData.SixthPackageClass GetX06Report()
        {
            ReportData.SixthPackageClass Result; /* X06 */

            if (SubirDataReport("U0X05") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SixthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }

            
        } /* X06 */

        public ReportData.SeventhPackageClass GetX07Report()
        {
            ReportData.SeventhPackageClass Result; /* X07 */

            if (SubirDataReport("U0X06") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SeventhPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }


        } /* X07 */

        public ReportData.EightPackageClass GetX08Report()
        {
            ReportData.EightPackageClass Result; /* X08 */

            if (SubirDataReport("U0X07") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.EightPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }

            
        } /* X08 */

        public ReportData.NinthPackageClass GetX09Report()
        {
            ReportData.NinthPackageClass Result; /* X09 */

            if (SubirDataReport("U0X08") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.NinthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* X09 */
        
        public ReportData.TenthPackageClass GetX10Report()
        {
            ReportData.TenthPackageClass Result; /* X10 */

            if (SubirDataReport("U0X09") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.TenthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        }  /* X10 */

        public ReportData.EleventhPackageClass GetX11Report()
        {
            ReportData.EleventhPackageClass Result; /* X11 */


            if (SubirDataReport("U0X10") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.EleventhPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
            
        } /* X11 */

        /// <summary>
        /// The Z series reuses the X result classes position by position. GetZ01Report parses with
        /// FirstPackageClass just as GetX01Report does, and sends U0Z00 under the same minus-one
        /// numbering.
        /// </summary>
        public ReportData.FirstPackageClass GetZ01Report()
        {
            ReportData.FirstPackageClass Result; /* Z01 */


            if (SubirDataReport("U0Z00") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FirstPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z01 */

        /// <summary>
        /// Matches GetX02Report except for the Z command letter. Its reply is parsed by
        /// SecondPackageClass too.
        /// </summary>
        public ReportData.SecondPackageClass GetZ02Report()
        {
            ReportData.SecondPackageClass Result; /* Z02 */


            if (SubirDataReport("U0Z01") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SecondPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
        } /* Z02 */

        public ReportData.ThirdPackageClass GetZ03Report()
        {
            ReportData.ThirdPackageClass Result; /* Z03 */


            if (SubirDataReport("U0Z02") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.ThirdPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
            
        } /* Z03 */

        public ReportData.FourthPackageClass GetZ04Report()
        {
            ReportData.FourthPackageClass Result; /* Z04 */


            if (SubirDataReport("U0Z03") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FourthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z04 */

        public ReportData.FifthPackageClass GetZ05Report()
        {
            ReportData.FifthPackageClass Result; /* Z05 */


            if (SubirDataReport("U0Z04") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.FifthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
            
        } /* Z05 */

        public ReportData.SixthPackageClass GetZ06Report()
        {
            ReportData.SixthPackageClass Result; /* Z06 */


            if (SubirDataReport("U0Z05") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SixthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z06 */

        public ReportData.SeventhPackageClass GetZ07Report()
        {
            ReportData.SeventhPackageClass Result; /* Z07 */


            if (SubirDataReport("U0Z06") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.SeventhPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z07 */

        public ReportData.EightPackageClass GetZ08Report()
        {
            ReportData.EightPackageClass Result; /* Z08 */


            if (SubirDataReport("U0Z07") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.EightPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z08 */

        public ReportData.NinthPackageClass GetZ09Report()
        {
            ReportData.NinthPackageClass Result; /* Z09 */


            if (SubirDataReport("U0Z08") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.NinthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z09 */

        public ReportData.TenthPackageClass GetZ10Report()
        {
            ReportData.TenthPackageClass Result; /* Z10 */


            if (SubirDataReport("U0Z09") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.TenthPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
           
        } /* Z10 */

        /// <summary>
        /// Ends the Z series. Like every report method here, it lets an exception thrown by
        /// SubirDataReport or by the result constructor pass to the caller without calling
        /// ReiniciarVariables.
        /// </summary>
        public ReportData.EleventhPackageClass GetZ11Report()
        {
            ReportData.EleventhPackageClass Result; /* Z11 */


            if (SubirDataReport("U0Z10") <= 0)
            {
                ReiniciarVariables();
                throw new PrinterException(this.Estado);
            }
            else
            {
                string aux = null;
                foreach (var item in dataLectorFisc)
                    aux = (string)item;

                Result = new ReportData.EleventhPackageClass(aux);
                ReiniciarVariables();
                return Result;
            }
        } /* Z11 */

        #endregion

        #region Status

        /// <summary>
        /// S1 is accepted only when SubirDataStatus returns 103 or more, while every other status
        /// call accepts any positive value. For example, a return of 50 throws here but would
        /// succeed for S2. The reply text comes back through the out parameter.
        /// </summary>
        public S1PrinterData GetS1PrinterData()
        {
            S1PrinterData Result; /* S1 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S1", out LeeStatus) >= 103)
            {
                Result = new S1PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
           
        } /* S1 */

        /// <summary>
        /// From here each status method has one shape: a positive result parses LeeStatus into the
        /// matching class, and anything else resets the shared state and throws PrinterException
        /// with Estado.
        /// </summary>
        public S2PrinterData GetS2PrinterData()
        {
            S2PrinterData Result; /* S2 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S2", out LeeStatus) > 0)
            {
                Result = new S2PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S2 */

        public S2EPrinterData GetS2EPrinterData()
        {
            S2EPrinterData Result; /* S2E */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S2E", out LeeStatus) > 0)
            {
                Result = new S2EPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S2E */

        public S2NPrinterData GetS2NPrinterData()
        {
            S2NPrinterData Result; /* S2N */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S2N", out LeeStatus) > 0)
            {
                Result = new S2NPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S2N */

        public S2GPrinterData GetS2GPrinterData()
        {
            S2GPrinterData Result; /* S2G */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S2G", out LeeStatus) > 0)
            {
                Result = new S2GPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S2G */

        /// <summary>
        /// GetS21 through GetS210 send S201 to S210, and all of them parse into the same
        /// S2XXPrinterData class.
        /// </summary>
        public S2XXPrinterData GetS21PrinterData()
        {
            S2XXPrinterData Result; /* S201 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S201", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S201*/

        public S2XXPrinterData GetS22PrinterData()
        {
            S2XXPrinterData Result; /* S202 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S202", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S202 */

        public S2XXPrinterData GetS23PrinterData()
        {
            S2XXPrinterData Result; /* S203 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S203", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S203 */

        public S2XXPrinterData GetS24PrinterData()
        {
            S2XXPrinterData Result; /* S204 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S204", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S204 */

        public S2XXPrinterData GetS25PrinterData()
        {
            S2XXPrinterData Result; /* S205 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S205", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S205 */

        public S2XXPrinterData GetS26PrinterData()
        {
            S2XXPrinterData Result; /* S206 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S206", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S206 */

        public S2XXPrinterData GetS27PrinterData()
        {
            S2XXPrinterData Result; /* S207 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S207", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S207 */

        public S2XXPrinterData GetS28PrinterData()
        {
            S2XXPrinterData Result; /* S208 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S208", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S208 */

        public S2XXPrinterData GetS29PrinterData()
        {
            S2XXPrinterData Result; /* S209 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S209", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S209 */

        /// <summary>
        /// The method name drops the zero that the command keeps: GetS210PrinterData sends S210,
        /// while GetS21 to GetS29 send S201 to S209.
        /// </summary>
        public S2XXPrinterData GetS210PrinterData()
        {
            S2XXPrinterData Result; /* S210 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S210", out LeeStatus) > 0)
            {
                Result = new S2XXPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S210 */

        public S3PrinterData GetS3PrinterData()
        {
            S3PrinterData Result; /* S3 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S3", out LeeStatus) > 0)
            {
                Result = new S3PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S3 */
        
        public S4PrinterData GetS4PrinterData()
        {
            S4PrinterData Result; /* S4 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S4", out LeeStatus) > 0)
            {
                Result = new S4PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S4 */

        public S5PrinterData GetS5PrinterData()
        {
            S5PrinterData Result; /* S5 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S5", out LeeStatus) > 0)
            {
                Result = new S5PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S5 */

        public S6PrinterData GetS6PrinterData()
        {
            S6PrinterData Result; /* S6 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S6", out LeeStatus) > 0)
            {
                Result = new S6PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S6 */
        
        public S7PrinterData GetS7PrinterData()
        {
            S7PrinterData Result; /* S7 */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S7", out LeeStatus) > 0)
            {
                Result = new S7PrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S7 */

        /// <summary>
        /// S8E and S8P each have their own result class, unlike the shared S2XXPrinterData of the
        /// S2 series.
        /// </summary>
        public S8EPrinterData GetS8EPrinterData()
        {
            S8EPrinterData Result; /* S8E */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S8E", out LeeStatus) > 0)
            {
                Result = new S8EPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S8E */
        
        public S8PPrinterData GetS8PPrinterData()
        {
            S8PPrinterData Result; /* S8P */
            String LeeStatus = String.Empty;

            if (SubirDataStatus("S8P", out LeeStatus) > 0)
            {
                Result = new S8PPrinterData(LeeStatus);
                ReiniciarVariables();
                return Result;
            }
            ReiniciarVariables();
            throw new PrinterException(this.Estado);
        }  /* S8P */

        #endregion

        /// <summary>
        /// Sends Cmd with longer timeouts and keeps the reply only if it has at least 500 bytes and
        /// its XOR check passes. An accepted reply is appended to file and returned; every other
        /// outcome returns null. The three timing values go back to 20, 1000 and an infinite read
        /// timeout before each return.
        /// </summary>
        public byte[] UploadCertCmd(string Cmd, string file)
        {
            long Cuenta = 0;
            int Regresa = 0;
            try
            {
                byte[] buf;
                byte car = 0;
                byte suma = 0;
                var x = "";

                // These values hold only for this call: SerialPortReceiveTimeout 180,
                // SendCmdRetryInterval 10000, and a ReadTimeout of 60000 ms, which is one minute.
                SerialPortReceiveTimeout = 180;
                SendCmdRetryInterval = 10000;
                Port.ReadTimeout = 1000* 60;
                // Regresa is the count that the size tests and the checksum positions below are
                // built on.
                Regresa = SendCmd_Archivos(Cmd, out buf);

                if (Regresa < 4)
                {
                    ReiniciarVariables();
                    SerialPortReceiveTimeout = 20;
                    SendCmdRetryInterval = 1000;
                    Port.ReadTimeout = -1;
                    return null;
                }

                // Any reply under 500 bytes is rejected the same way, with estado left unchanged.
                if (Regresa < 500)
                {
                    ReiniciarVariables();
                    SerialPortReceiveTimeout = 20;
                    SendCmdRetryInterval = 1000;
                    Port.ReadTimeout = -1;
                    return null;
                }

                // These are the positions of the last two counted bytes. For Regresa = 600 they
                // are 598 and 599.
                var p2 = Regresa - 2;
                var p3 = Regresa - 1;

                for (Cuenta = 0; Cuenta < Regresa; Cuenta++)
                {
                    car = buf[Cuenta];

                    if ((Cuenta != 0) && (Cuenta != p2) && (Cuenta != p3) && (car != ETX))
                        x += ((char) car).ToString(CultureInfo.InvariantCulture);
                }

                // p2 now equals Regresa - 3, so the XOR below covers bytes 0 through Regresa - 4.
                // For Regresa = 600 that is indexes 0 through 596.
                p2--;

                for (var i = 0; i < p2; i++)
                    suma = (byte) (suma ^ buf[i]);

                // Folding in ETX turns the check into an equality test: suma ends at zero exactly
                // when the XOR of those bytes equals ETX.
                suma = (byte) (suma ^ ETX);

                // On a match the timing values are restored before the file write starts.
                if (suma == 0)
                {
                    estado = "OK...";
                    ReiniciarVariables();
                    SerialPortReceiveTimeout = 20;
                    SendCmdRetryInterval = 1000;
                    Port.ReadTimeout = -1;
                    // The whole buf array is appended, so on a second upload to the same path the
                    // new reply goes after the old contents. A failed write returns null while
                    // estado still reads OK...
                    if (
                        !fs.fs_write(file, buf, true))
                    {
                        return null;
                    }
                    return buf;
                }
                // On a check mismatch, one NAK character is written to the device before null is
                // returned.
                Port.Write(NAK.ToString(CultureInfo.InvariantCulture));
                estado = "Error... ";
                ReiniciarVariables();
                SerialPortReceiveTimeout = 20;
                SendCmdRetryInterval = 1000;
                Port.ReadTimeout = -1;
                return null;
            }
            catch (System.IO.IOException e)
            {
                // An IOException from the exchange ends here with its message in estado. This path
                // restores the timing values but does not call ReiniciarVariables.
                estado = "Error... " + e.Message;
                SerialPortReceiveTimeout = 20;
                SendCmdRetryInterval = 1000;
                Port.ReadTimeout = -1;
                return null;
            }
            catch (ArgumentNullException e)
            {
                // Handled the same way as the IOException above: the message goes into estado, the
                // timing values are restored and null is returned.
                estado = "Error... " + e.Message;
                SerialPortReceiveTimeout = 20;
                SendCmdRetryInterval = 1000;
                Port.ReadTimeout = -1;
                return null;
            }
        }
    }// class Branevio

    //------------------------------------------

    public class tFileSystem
    {
        /// <summary>
        /// The one stream this object holds. fs_file_open and both fs_write overloads close it
        /// first, so at most one file stays open through it.
        /// </summary>
        public FileStream fFileStream;

        /// <summary>
        /// Opens an existing file for reading and writing, positioned at its start. A missing file
        /// returns false because FileNotFoundException derives from IOException.
        /// UnauthorizedAccessException, for example for a read-only file, is not caught.
        /// </summary>
        public bool fs_file_open(string FileName) //abre un archivo, al que apunta objeto
        {
            // Any stream from an earlier open is released before the new one is assigned.
            fs_file_close();

            try
            {
                fFileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite);
                /* apunta al archivo  */
                fFileStream.Position = 0;
                return true;
            }
            catch (System.IO.FileLoadException)
            {
                return false;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Can be called before any open: the NullReferenceException from a null field is
        /// swallowed. Closing a FileStream that is already closed has no effect, so repeated calls
        /// are harmless.
        /// </summary>
        public void fs_file_close() // cierra el archivo asiciado al objeto
        {
            try
            {
                fFileStream.Close(); /* cierra el stream  */
            }
            catch (System.NullReferenceException)
            {
            }
        }


        /// <summary>
        /// Reads the whole file from its start into a buffer sized to it. Returns null when
        /// no file was ever opened. After fs_file_close, Length throws ObjectDisposedException,
        /// which is not caught.
        /// </summary>
        public byte[] fs_file_read() // lee el archivo al que asicia le objeto stream
        {
            try
            {
                var tam = (int) fFileStream.Length; //le paso el tamaño del archivo
                var archivo_leido = new byte[tam]; //llenar el vector con el contenido del archivo
                fFileStream.Position = 0;
                // ReadExactly throws EndOfStreamException, which is an IOException, when fewer
                // than tam bytes can be read. The handler below turns that into null.
                fFileStream.ReadExactly(archivo_leido, 0, tam);
                return archivo_leido; /*  retrono el vetor de bite  */
            }
            catch (System.NullReferenceException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates or truncates filename and writes data as raw bytes with no length prefix. Any
        /// exception, including one from a null data array, returns false. The object's own stream
        /// is closed first, even though this write uses a separate one.
        /// </summary>
        public bool fs_write(string filename, byte[] data) // escribe un archivo
        {
            fs_file_close();

            try
            {
                using var aFile = new FileStream(filename, FileMode.Create, FileAccess.Write);
                // Closing the writer also closes aFile, so the explicit aFile.Close and the using
                // disposal that follow find it already closed.
                var file = new System.IO.BinaryWriter(aFile);
                file.Write(data);
                file.Close();
                aFile.Close();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With append false this behaves like the two-argument overload. With append true the
        /// bytes go after any existing content, and the file is created if it does not exist.
        /// </summary>
        public bool fs_write(string filename, byte[] data, bool append) // escribe un archivo
        {
            fs_file_close();

            try
            {
                // Inside this method the local named FileMode hides the type name, which is why
                // the enum values are written with the full System.IO prefix.
                var FileMode = System.IO.FileMode.Create;

                if (append)
                {
                    FileMode = System.IO.FileMode.Append;
                }

                // FileMode.Append is accepted only together with FileAccess.Write, which this call
                // passes.
                using var aFile = new FileStream(filename, FileMode, FileAccess.Write);
                var file = new System.IO.BinaryWriter(aFile);
                file.Write(data);
                file.Close();
                aFile.Close();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
    }
}
