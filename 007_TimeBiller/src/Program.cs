using System;

namespace TimeBiller
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
		}
	}
}
