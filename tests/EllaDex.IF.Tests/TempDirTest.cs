namespace EllaDex.IF.Tests
{
    /// <summary>
    /// Runs each test in a new temporary current directory: the drivers write config.txt and
    /// their books there.
    /// </summary>
    public abstract class TempDirTest : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        protected readonly string Dir = Directory.CreateTempSubdirectory("elladex").FullName;

        protected TempDirTest()
        {
            Directory.SetCurrentDirectory(Dir);
        }

        public virtual void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Dir, true);
        }
    }
}
