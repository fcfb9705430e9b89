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

        /// <summary>
        /// The X report, the Z report and its three ranges (5 to 16 March 2026, reports 42 to 43),
        /// named alike on every country's driver.
        /// </summary>
        protected static void PrintAllReports(dynamic driver)
        {
            driver.PrintXReport();
            driver.PrintZReport();
            driver.PrintZReport(new DateTime(2026, 3, 5), new DateTime(2026, 3, 16));
            driver.PrintZReport("20260305", "20260316");
            driver.PrintZReport(42, 43);
        }

        public override void Dispose()
        {
            Printer.Dispose();
            base.Dispose();
        }
    }
}
