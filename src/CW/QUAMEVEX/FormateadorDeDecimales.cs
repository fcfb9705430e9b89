namespace EllaDex.IF.CW.QUAMEVEX
{
	internal class FormateadorDeDecimales : System.IFormatProvider, System.ICustomFormatter
	{

		public object GetFormat(System.Type formatType)
		{
			if (formatType == typeof(System.ICustomFormatter))
				return this;
			else
				return null;
		}

		/// <summary>
		/// Formats decimal and integer values; with the "DECIMAL" or "ENTERO" format a zero value is returned as an empty string.
		/// </summary>
		public string Format(string format, object arg, System.IFormatProvider formatProvider)
		{
			// A zero of type decimal or int is shown as empty only with the DECIMAL or ENTERO
			// format, in any letter case. A null arg goes on to the null branch in
			// HandleOtherFormats.
			if ((arg is decimal || arg is int) && format != null)
			{
				switch (format.ToUpper(System.Globalization.CultureInfo.InvariantCulture))
				{
					case "DECIMAL":
					case "ENTERO":
						// The check is against "0" in invariant culture. A decimal with scale,
						// such as 0.00m, formats as "0.00" and is therefore not blanked.
						string strArg = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", arg);
						if (strArg.Equals("0"))
							return string.Empty;
						return strArg;
					default:
						try
						{
							return HandleOtherFormats(format, arg);
						}
						catch (System.FormatException e)
						{
							// Wraps the original error so that the message names the rejected
							// format string.
							throw new System.FormatException(string.Format("The format of '{0}' is invalid.", format), e);
						}
				}
			}
			else
			{
				try
				{
					return HandleOtherFormats(format, arg);
				}
				catch (System.FormatException e)
				{
					throw new System.FormatException(string.Format("The format of '{0}' is invalid.", format), e);
				}
			}
		}

		private string HandleOtherFormats(string format, object arg)
		{
			// Other values use their own format with invariant culture, so the decimal separator
			// is always a dot.
			if (arg is System.IFormattable)
				return ((System.IFormattable)arg).ToString(format, System.Globalization.CultureInfo.InvariantCulture);
			else if (arg != null)
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", arg);
			else
				return string.Empty;
		}

	}
}
