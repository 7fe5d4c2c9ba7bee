using System;
using System.IO;
using DictionaryWriterNS;
using DictionaryUpdateNS;
using IDictionary2Lib;

namespace Example
{
	/// <summary>
	/// Writes FOLDER/dictionary.xml from a few phrases, keeping the translations
	/// of the dictionary.xml that an earlier run left there, rewrites the
	/// context of its items and prints it.
	/// </summary>
	class Program
	{
		static WritePhraseStruct Record(ulong PhraseID, String Phrase, String Context)
		{
			WritePhraseStruct record = new WritePhraseStruct();
			record.PhraseID = PhraseID;
			record.Phrase = Phrase;
			record.Context = Context;
			record.FontName = "Arial";
			record.FontSize = 10;
			record.FontProperty = "";
			return record;
		}

		static void Main(string[] args)
		{
			String folder = args[0];
			String file = Path.Combine(folder, "dictionary.xml");

			DictionaryWriter writer = new DictionaryWriter();
			writer.m_BaseLanguage = 1033;
			writer.m_ForeignLanguage = 1036;
			writer.CreateDictionary(file, "dictionary.xml", folder);
			WritePhraseStruct[] records = { Record(100, "Open", "Window1.Open"), Record(101, "Close", "Window1.Close") };
			writer.UpdateExistingFile(ref records);
			writer.InsertSinglePhrase(102, "Arial", 10, "", "Save", "Window1.Save");
			writer.CloseWriteFile();

			new DictionaryUpdateContext().UpdateContextforInTouchWindows(folder, "dictionary.xml", "dow2.");
			Console.WriteLine(File.ReadAllText(file));
		}
	}
}
