using System;

namespace DictionaryDataNS
{
	/// <summary>
	/// Writes the warnings of the dictionary classes to standard error.
	/// </summary>
	public static class Logger
	{
		public static void LogWarning(String message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
