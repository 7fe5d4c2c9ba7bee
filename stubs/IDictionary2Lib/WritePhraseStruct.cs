// Stand-in for the IDictionary2Lib interop assembly of a COM type library that
// can't be had here: only the phrase record that DictionaryWriter reads.
using System;

namespace IDictionary2Lib
{
	public struct WritePhraseStruct
	{
		public ulong PhraseID;
		public String Context;
		public String Phrase;
		public String FontName;
		public int FontSize;
		public String FontProperty;
	}
}
