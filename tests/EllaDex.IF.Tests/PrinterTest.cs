using FiscalPrinterStub;

namespace EllaDex.IF.Tests
{
    /// <summary>
    /// A test against the printer stand-in, in its own current directory.
    /// </summary>
    public abstract class PrinterTest : TempDirTest
    {
        protected readonly FiscalPrinter Printer = new FiscalPrinter();

        /// <summary>A driver opened on the stand-in over the relay of config.txt.</summary>
        protected T OpenTcp<T>() where T : BranevioCommon, new()
        {
            Printer.StartTcpWithConfig();
            var driver = new T();
            Assert.True(driver.OpenFpCtrl("relay"));
            return driver;
        }

        /// <summary>A driver opened on the stand-in's pseudo-terminal.</summary>
        protected T OpenPty<T>(bool dongle = false) where T : BranevioCommon, new()
        {
            string port = Printer.StartPty(dongle);
            var driver = new T();
            Assert.True(driver.OpenFpCtrl(port));
            return driver;
        }

        public override void Dispose()
        {
            Printer.Dispose();
            base.Dispose();
        }
    }
}
