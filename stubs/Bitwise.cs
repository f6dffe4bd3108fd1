// Replacement for the Bitwise library: the one call the program makes, a number's hexadecimal digits.
namespace Bitwise
{
	public class Bitwise
	{
		public string DecToHex(int number)
		{
			return number.ToString("X");
		}
	}
}
