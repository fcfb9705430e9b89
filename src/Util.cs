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

    }
}
