using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using IDictionary2Lib;
using DictionaryDataNS;

namespace DictionaryWriterNS
{
	/// <summary>
	/// Class DictionaryWriter contains all method needed to write a CFGXML 
	/// formatted dictionary data file. This file can then be used for language 
	/// translation.
	/// </summary>
	public class DictionaryWriter
	{
		String ModificationDate;
		TextWriter m_WriteFileTextWriter;
		FileStream m_WriteFileStream;
		XmlSerializer m_WriteSerializer;
		bool m_WriteFileExists;
		String m_WriteFileName;
		public long m_BaseLanguage;
		public long m_ForeignLanguage;

		// Use the main/default serialized dictionary.
		public PhraseItem[] Dictionary;

		private ArrayList PhraseList;
		private ArrayList ExistingList;
		private ArrayList	m_FileList;

		/// <summary>
		/// Create an initial dictionary (*.od) file.
		/// </summary>
		public void CreateDictionary(string filename, string ExistingFile, string ExistingFilePath)
		{
			// Check whether the existing files are there.
			// If so, open the serializer with these
			// documents. Otherwise, an new empty one will be created.
			DoesFileExists(ExistingFile, ExistingFilePath);
			PhraseList = new ArrayList();
			m_WriteSerializer = new XmlSerializer(typeof(PhraseItem[]));
			m_WriteSerializer.UnknownNode+=new XmlNodeEventHandler(serializer_UnknownNode);
			m_WriteSerializer.UnknownAttribute+=new XmlAttributeEventHandler(serializer_UnknownAttribute);

			ExistingList = new ArrayList();
			if (m_WriteFileExists)
			{
				OpenExistingDictionary(ExistingFile, ExistingFilePath);
			} 
			else 
			{
				CreateNewDictionary(filename);
			}
			m_WriteFileName = filename;
		}

		void DoesFileExists(string ExistingFile, string ExistingFilePath)
		{
			m_FileList = new ArrayList();
			if (ExistingFile.Length != 0 && ExistingFilePath.Length != 0)
			{
				bool existFile = false;
				string path = ExistingFile;
				string filename = ExistingFile;              
				while (path.Length != 0)
				{
					int markIndex = path.IndexOf('&');
					if (markIndex != -1)
					{
						filename = path.Substring(0,markIndex);
						path = path.Remove(0,markIndex+1);
					}
					else
					{
						filename = path;
						path = "";
					}

					filename = ExistingFilePath+Path.DirectorySeparatorChar+filename;
					// Check whether write file exists.
					if(File.Exists(filename))
					{
						existFile = true;
						m_FileList.Add(filename);
					}
				}
				if (existFile)
				{
					m_WriteFileExists = true;
				}
				else
				{
					m_WriteFileExists = false;
				}
	
			}
			else
			{
				m_WriteFileExists = false;
			}

		}

		void OpenExistingDictionary(string ExistingFile, string ExistingFilePath)
		{
			int nLength = m_FileList.Count;
			int f = 0;
			PhraseItem[] PhraseItems = new PhraseItem[0];

			while (f<nLength)
			{
				string filename = m_FileList[f].ToString();
				m_WriteFileStream = new FileStream(filename, FileMode.Open);
				try
				{
					PhraseItems = (PhraseItem[]) m_WriteSerializer.Deserialize(m_WriteFileStream);
					f++;
				}
				finally
				{
					m_WriteFileStream.Close();
				}

				for(int i=0; i <PhraseItems.Length; i++)
					ExistingList.Add(PhraseItems[i]);
			}
		}

		void CreateNewDictionary(string filename)
		{
		}
		
		public void CloseWriteFile()
		{
			ModificationDate = DateTime.Now.ToLongDateString();
			m_WriteFileTextWriter = new StreamWriter(m_WriteFileName);
			Dictionary = (PhraseItem[])PhraseList.ToArray(typeof(PhraseItem));
			m_WriteSerializer.Serialize(m_WriteFileTextWriter, Dictionary);
			m_WriteFileTextWriter.Close();

			PhraseList.Clear();
		}

		public void UpdateExistingFile(ref WritePhraseStruct[] WPS)
		{
			int nLength = ExistingList.Count;

			if(nLength==0)
				nLength = 1;

			bool[] existed = new bool[nLength];

			bool found = false;
			int j=0;

			// as a new item, create a header detailing what the columns are

			PhraseItem HeaderPhraseItem = new PhraseItem();
			HeaderPhraseItem.Phrase = "Do not edit";
			HeaderPhraseItem.Translation = "Provide translation in this column";
			HeaderPhraseItem.TranslatedFontName = "Can edit";
			HeaderPhraseItem.TranslatedFontProperty = "Can edit";
			HeaderPhraseItem.TranslatedFontSize = 1;
			HeaderPhraseItem.BaseFontName = "Do not edit";
			HeaderPhraseItem.BaseFontProperty = "Do not edit";
			HeaderPhraseItem.BaseFontSize = 0;
			HeaderPhraseItem.Context = "Do not edit";
			HeaderPhraseItem.PhraseID = 3;
			HeaderPhraseItem.LanguageID = 0;
			HeaderPhraseItem.ForeignLanguageID = 0;
			PhraseList.Add(HeaderPhraseItem);

			foreach (WritePhraseStruct ws in WPS) 
			{
				if (!m_WriteFileExists) 
				{
					PhraseItem PI = new PhraseItem();
					CopyStructToItem(ws, PI, m_BaseLanguage);
					PhraseList.Add(PI);
				} 
				else
				{
					
					found = false;
					PhraseItem PRI = new PhraseItem();
					j=0;
					while (j < ExistingList.Count) 
					{
						PRI = (PhraseItem)ExistingList[ j ];
						if (ws.PhraseID == PRI.PhraseID) 
						{
							found = true;
							break;
						}
						j++;
					}

					if (found) 
					{      
						PhraseItem PSTI = new PhraseItem();
						CopyStructToItem(ws, PSTI, m_ForeignLanguage);
						PSTI.Translation = PRI.Translation;
						PSTI.TranslatedFontName = PRI.TranslatedFontName;
						PSTI.TranslatedFontProperty = PRI.TranslatedFontProperty;
						PSTI.TranslatedFontSize = PRI.TranslatedFontSize;
						PhraseList.Add(PSTI);
						existed[j] = true;        

					} 
					else 
					{
						PhraseItem PSST = new PhraseItem();
						CopyStructToItem(ws, PSST, m_BaseLanguage);
						PhraseList.Add(PSST);
					}
	
				}
			}
		}
		

		private void CopyStructToItem(WritePhraseStruct inWPS, PhraseItem inItem, long Language)
		{
			inItem.PhraseID = inWPS.PhraseID;
			inItem.LanguageID = (int)m_BaseLanguage;
			inItem.Context = inWPS.Context;
			inItem.Phrase = inWPS.Phrase;
			if (inWPS.FontName == String.Empty)
				inItem.BaseFontName = " ";
			else
				inItem.BaseFontName = inWPS.FontName;
			inItem.BaseFontSize = inWPS.FontSize;
			if (inWPS.FontProperty == String.Empty)
				inItem.BaseFontProperty = " ";
            else
                inItem.BaseFontProperty = inWPS.FontProperty;
			inItem.ForeignLanguageID = (int)m_ForeignLanguage;
			if (Language == m_BaseLanguage) 
			{
				inItem.Translation = " ";
				inItem.TranslatedFontName = " ";
				inItem.TranslatedFontSize = 0;
				inItem.TranslatedFontProperty = " ";
			}
		}

		public void InsertSinglePhrase(ulong PhraseID, string FontName, int FontSize, 
										string FontProperty, string Phrase, string Context)
		{
			// Stick the structure in our output record
			PhraseItem PIT = new PhraseItem();

			PIT.PhraseID = PhraseID;
			PIT.LanguageID = (int)m_BaseLanguage;
			PIT.Phrase = Phrase;
			PIT.BaseFontName = FontName;
			PIT.BaseFontSize = FontSize;
			PIT.BaseFontProperty = FontProperty;
			PIT.Context = Context;
			PhraseList.Add(PIT);
			PhraseItem PIL = new PhraseItem();
			PIL.PhraseID = PhraseID;
			PIL.LanguageID = (int)m_ForeignLanguage;
			PIL.Phrase = "Translate this";
			PIL.BaseFontName = FontName;
			PIL.BaseFontSize = FontSize;
			PIL.BaseFontProperty = FontProperty;
			PIL.Context = Context;
			PhraseList.Add(PIL);
		}

		protected void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
		{
			string err_message = "Unknown Node:" + e.Name + "\t"+ e.Text+"in Dictionary XML file";
			Logger.LogWarning(err_message);
			
			throw new FormatException("XML File format errors",null);
		}

		protected void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
			XmlAttribute attr = e.Attr;
			string err_message = "Unknown attribute " + attr.Name + "='" + attr.Value +"'in Dictionary XML file";
			Logger.LogWarning(err_message);
			
			throw new FormatException("XML File format errors",null);
		}
	}
}
