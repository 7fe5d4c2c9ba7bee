/*
 * Tests DictionaryUpdateContext on dictionaries written to the test's temporary folder. It should
 * rewrite the Context of each item in the file and leave the phrases as they were. It should
 * refuse a file that is missing, or one whose item has an attribute that PhraseItem lacks.
 */
using System;
using System.IO;
using DictionaryDataNS;
using DictionaryUpdateNS;
using Xunit;

namespace DictionaryLibrary.Tests
{
	public class DictionaryUpdateContextTests : DictionaryFolder
	{
		[Fact]
		public void ContextOfEveryItemIsRewrittenInPlace()
		{
			String file = Path.Combine(m_Folder, "dict.xml");
			Write(file, Item(1, "Open", "ABCDEFGHIJ"), Item(2, "Quit", "01234567"));
			new DictionaryUpdateContext().UpdateContextforInTouchWindows(m_Folder, "dict.xml", "vwxyz");

			PhraseItem[] items = Read(file);
			// Each context keeps its first three characters, and vwxyz replaces the next five:
			// ABCDEFGHIJ becomes ABCvwxyzIJ, and 01234567 becomes 012vwxyz.
			Assert.Equal(new[] { "ABCvwxyzIJ", "012vwxyz" }, new[] { items[0].Context, items[1].Context });
			Assert.Equal(new[] { "Open", "Quit" }, new[] { items[0].Phrase, items[1].Phrase });
		}

		[Fact]
		public void MissingOrMalformedDictionaryIsRefused()
		{
			DictionaryUpdateContext update = new DictionaryUpdateContext();
			Assert.Throws<FileNotFoundException>(() => update.UpdateContextforInTouchWindows(m_Folder, "absent.xml", "vwxyz"));

			WriteMalformed(Path.Combine(m_Folder, "bad.xml"), " Colour=\"red\"", "");
			InvalidOperationException error = Assert.Throws<InvalidOperationException>(
				() => update.UpdateContextforInTouchWindows(m_Folder, "bad.xml", "vwxyz"));
			// The unknown Colour attribute must come back as a FormatException inside the
			// InvalidOperationException.
			Assert.IsType<FormatException>(error.InnerException);
		}
	}
}
