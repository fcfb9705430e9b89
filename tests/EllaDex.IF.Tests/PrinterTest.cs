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

        /// <summary>Asks the driver for S8E and S8P frames holding texts and checks the eight header and footer lines, as every country reads them.</summary>
        protected void AssertHeadersAndFooters(dynamic driver, string[] texts, string footerEnd = "")
        {
            Printer.Reply("S8E", "frame", "S8E" + string.Join("\n", texts));
            Printer.Reply("S8P", "frame", "S8P" + string.Join("\n", texts) + footerEnd);
            dynamic header = driver.GetS8EPrinterData();
            dynamic footer = driver.GetS8PPrinterData();
            Assert.Equal(texts, new string[] { header.Header1, header.Header2, header.Header3, header.Header4,
                header.Header5, header.Header6, header.Header7, header.Header8 });
            Assert.Equal(texts, new string[] { footer.Footer1, footer.Footer2, footer.Footer3, footer.Footer4,
                footer.Footer5, footer.Footer6, footer.Footer7, footer.Footer8 });
        }

        public override void Dispose()
        {
            Printer.Dispose();
            base.Dispose();
        }
    }
}
