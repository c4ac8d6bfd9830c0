using System.Globalization;

namespace Dorranix
{
	public static class NumberExtensions
	{
		/// <summary>
		/// Digits grouped by thousands with spaces, e.g. 1234567 gives "1 234 567".
		/// </summary>
		public static string ToNumberString(this long value)
		{
			var format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			format.NumberGroupSeparator = " ";
			return value.ToString("#,0", format);
		}

		public static string ToNumberString(this int value)
		{
			return ((long)value).ToNumberString();
		}
	}
}
