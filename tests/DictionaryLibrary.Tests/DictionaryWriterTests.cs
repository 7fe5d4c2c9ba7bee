using System;
using System.IO;
using DictionaryDataNS;
using DictionaryWriterNS;
using IDictionary2Lib;
using Xunit;

namespace DictionaryLibrary.Tests
{
	public class DictionaryWriterTests : DictionaryFolder
	{
		static WritePhraseStruct Record(ulong id, String phrase, String fontName, String fontProperty)
		{
			WritePhraseStruct record = new WritePhraseStruct();
			record.PhraseID = id;
			record.Phrase = phrase;
			record.Context = "ctx" + phrase;
			record.FontName = fontName;
			record.FontProperty = fontProperty;
			record.FontSize = 12;
			return record;
		}

		static DictionaryWriter Writer(String file, String existing, String folder)
		{
			DictionaryWriter writer = new DictionaryWriter();
			writer.m_BaseLanguage = 9;
			writer.m_ForeignLanguage = 12;
			writer.CreateDictionary(file, existing, folder);
			return writer;
		}

		[Fact]
		public void NewDictionaryHoldsHeaderThenPhrases()
		{
			String file = Path.Combine(m_Folder, "new.xml");
			DictionaryWriter writer = Writer(file, "", "");
			WritePhraseStruct[] records = { Record(100, "Open", "Arial", "Bold"), Record(101, "Close", "", "") };
			writer.UpdateExistingFile(ref records);
			writer.CloseWriteFile();

			PhraseItem[] items = Read(file);
			Assert.Equal(3, items.Length);
			Assert.Equal(3, writer.Dictionary.Length);
			Assert.Equal((ulong)3, items[0].PhraseID);
			Assert.Equal("Do not edit", items[0].Phrase);
			Assert.Equal("Provide translation in this column", items[0].Translation);
			Assert.Equal(new ulong[] { 100, 101 }, new[] { items[1].PhraseID, items[2].PhraseID });
			Assert.Equal("Open", items[1].Phrase);
			Assert.Equal("ctxClose", items[2].Context);
			Assert.Equal("Arial", items[1].BaseFontName);
			Assert.Equal("Bold", items[1].BaseFontProperty);
			Assert.Equal("", items[2].BaseFontName);
			Assert.Equal("", items[2].BaseFontProperty);
			for (int i = 1; i < 3; i++)
			{
				Assert.Equal(9, items[i].LanguageID);
				Assert.Equal(12, items[i].ForeignLanguageID);
				Assert.Equal("", items[i].Translation);
				Assert.Equal("", items[i].TranslatedFontName);
				Assert.Equal("", items[i].TranslatedFontProperty);
				Assert.Equal(0, items[i].TranslatedFontSize);
				Assert.Equal(items[i].Phrase, writer.Dictionary[i].Phrase);
			}
		}

		[Fact]
		public void InsertSinglePhraseWritesBaseThenForeignItem()
		{
			String file = Path.Combine(m_Folder, "single.xml");
			DictionaryWriter writer = Writer(file, "", "");
			writer.InsertSinglePhrase(7, "Arial", 10, "Bold", "Save", "ctxSave");
			writer.CloseWriteFile();

			PhraseItem[] items = Read(file);
			Assert.Equal(2, items.Length);
			Assert.Equal("Save", items[0].Phrase);
			Assert.Equal(9, items[0].LanguageID);
			Assert.Equal("Translate this", items[1].Phrase);
			Assert.Equal(12, items[1].LanguageID);
			Assert.All(items, item => Assert.Equal((ulong)7, item.PhraseID));
			Assert.All(items, item => Assert.Equal("ctxSave", item.Context));
		}

		[Fact]
		public void RegeneratingKeepsTranslationsOfExistingFiles()
		{
			PhraseItem translated = Item(100, "Open", "ctxOpen");
			translated.Translation = "Ouvrir";
			translated.TranslatedFontName = "Courier";
			translated.TranslatedFontSize = 14;
			translated.TranslatedFontProperty = "Italic";
			Write(Path.Combine(m_Folder, "existing.xml"), translated);
			String file = Path.Combine(m_Folder, "out.xml");
			DictionaryWriter writer = Writer(file, "missing.xml&existing.xml", m_Folder);
			WritePhraseStruct[] records = { Record(100, "Open", "Arial", "Bold"), Record(102, "Quit", "Arial", "Bold") };
			writer.UpdateExistingFile(ref records);
			writer.CloseWriteFile();

			PhraseItem[] items = Read(file);
			Assert.Equal(3, items.Length);
			Assert.Equal("Ouvrir", items[1].Translation);
			Assert.Equal("Courier", items[1].TranslatedFontName);
			Assert.Equal(14, items[1].TranslatedFontSize);
			Assert.Equal("Italic", items[1].TranslatedFontProperty);
			Assert.Equal("Quit", items[2].Phrase);
			Assert.Equal("", items[2].Translation);
			Assert.Equal("", items[2].TranslatedFontName);
			Assert.Equal(0, items[2].TranslatedFontSize);
			Assert.Equal("", items[2].TranslatedFontProperty);

			// An existing file that holds no items gives no translations.
			Write(Path.Combine(m_Folder, "existing.xml"));
			writer = Writer(file, "existing.xml", m_Folder);
			writer.UpdateExistingFile(ref records);
			writer.CloseWriteFile();
			items = Read(file);
			Assert.Equal(new[] { "", "" }, new[] { items[1].Translation, items[2].Translation });
		}

		[Fact]
		public void ExistingFileWithUnknownElementIsRefused()
		{
			WriteMalformed(Path.Combine(m_Folder, "bad.xml"), "", "<Colour>red</Colour>");
			InvalidOperationException error = Assert.Throws<InvalidOperationException>(
				() => Writer(Path.Combine(m_Folder, "out.xml"), "bad.xml", m_Folder));
			Assert.IsType<FormatException>(error.InnerException);
		}

		[Fact]
		public void AssemblyIsDictionaryLibrary49()
		{
			System.Reflection.AssemblyName name = typeof(DictionaryWriter).Assembly.GetName();
			Assert.Equal("DictionaryLibrary", name.Name);
			Assert.Equal(new Version(49, 0, 44, 0), name.Version);
		}
	}
}
