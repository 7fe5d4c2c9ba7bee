using System;

namespace DictionaryDataNS
{
	/// <summary>
	/// One item of a dictionary file: a phrase in the base language, its
	/// translation, its context and the fonts of both. XmlSerializer reads and
	/// writes an array of these as the dictionary.
	/// </summary>
	public class PhraseItem
	{
		public ulong PhraseID;
		public int LanguageID;
		public int ForeignLanguageID;
		public String Phrase;
		public String Translation;
		public String Context;
		public String BaseFontName;
		public int BaseFontSize;
		public String BaseFontProperty;
		public String TranslatedFontName;
		public int TranslatedFontSize;
		public String TranslatedFontProperty;
	}
}
