using System;
using System.IO;
using System.Xml.Serialization;
using DictionaryDataNS;

namespace DictionaryLibrary.Tests
{
	/// <summary>
	/// A temporary folder for the dictionary files of one test, deleted after it.
	/// </summary>
	public abstract class DictionaryFolder : IDisposable
	{
		protected readonly String m_Folder = Directory.CreateTempSubdirectory().FullName;

		public void Dispose()
		{
			Directory.Delete(m_Folder, true);
		}

		protected static PhraseItem[] Read(String file)
		{
			using (FileStream stream = File.OpenRead(file))
			{
				return (PhraseItem[])new XmlSerializer(typeof(PhraseItem[])).Deserialize(stream);
			}
		}

		protected static void Write(String file, params PhraseItem[] items)
		{
			using (StreamWriter writer = new StreamWriter(file))
			{
				new XmlSerializer(typeof(PhraseItem[])).Serialize(writer, items);
			}
		}

		protected static PhraseItem Item(ulong id, String phrase, String context)
		{
			PhraseItem item = new PhraseItem();
			item.PhraseID = id;
			item.Phrase = phrase;
			item.Context = context;
			return item;
		}

		/// <summary>
		/// A dictionary whose one item has an element or attribute that PhraseItem lacks.
		/// </summary>
		protected static void WriteMalformed(String file, String phraseItemAttributes, String phraseItemElements)
		{
			File.WriteAllText(file, "<ArrayOfPhraseItem><PhraseItem" + phraseItemAttributes + "><PhraseID>5</PhraseID>"
				+ phraseItemElements + "<Context>ABCDEFGH</Context></PhraseItem></ArrayOfPhraseItem>");
		}
	}
}
