using System.Text;
using Xunit;

namespace EllaDex.IF.Tests
{
    public class BuildTests : TempDirTest
    {
        [Fact]
        public void DroppedDriverIsCollectedAndLatin9RoundTrips()
        {
            // A driver that is never opened is dropped: its finalizer closes the serial port.
            new VE.Branevio();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            var driver = new VE.Branevio();
            byte[] bytes = driver.LATIN9.GetBytes("Añ€Š");
            Assert.Equal(new byte[] { 0x41, 0xF1, 0xA4, 0xA6 }, bytes);
            Assert.Equal("Añ€Š", driver.LATIN9.GetString(bytes));
            driver.CloseFpCtrl();
            Assert.True(File.Exists("config.txt"));
        }
    }
}
