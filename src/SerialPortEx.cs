/*
 * A SerialPort subclass whose Dispose first disposes the base class's private internal stream,
 * read by reflection, before normal disposal.
 */
using System.IO.Ports;
using System.Reflection;
using System.IO;

namespace EllaDex.IF
{
    public class SerialPortEx : SerialPort
    {
        public SerialPortEx()
        {
        }

        protected override void Dispose(bool disposing)
        {
            Stream iStream = (Stream)typeof(SerialPort).GetField(
                "_internalSerialStream", 
                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);

            if (iStream != null)
            {
                try
                {
                    // Exceptions from that disposal are swallowed so base.Dispose still runs.
                    iStream.Dispose();
                }
                catch
                {
                }
            }
            base.Dispose(disposing);
        }
    }
}
