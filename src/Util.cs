namespace EllaDex.IF
{
    class Util
    {
        internal static double doValueDouble(string tramaString)
        {
            // Text needs at least three characters, or Substring or Parse throws.
            int end = tramaString.Length;
            int start = end - 2;
            double res = double.Parse(tramaString.Substring(0, start));
            // Fraction follows the integer part's sign: "-1250" gives -12 - 0.50 = -12.50.
            if (res < 0)
            {
                res -= double.Parse(tramaString.Substring(start)) / 100;
            }
            else
            {
                res += double.Parse(tramaString.Substring(start)) / 100;
            }
            return res;
        }

        /// <summary>
        /// Windows paths stay as they are on Windows. Elsewhere a leading "C:\" is dropped and
        /// '\' becomes '/', so C:\FBOOK\2026\ lands as FBOOK/2026/ under the current directory.
        /// </summary>
        internal static string LocalPath(string path)
        {
            if (System.IO.Path.DirectorySeparatorChar == '\\')
                return path;
            if (path.StartsWith(@"C:\"))
                path = path.Substring(3);
            return path.Replace('\\', '/');
        }
    }
}
