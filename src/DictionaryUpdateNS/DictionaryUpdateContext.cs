using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DictionaryDataNS;

namespace DictionaryUpdateNS
{
    /// <summary>
    /// The DictionaryUpdateContext class provides all of the function
    /// needed to update ElleLix XML Dictionary files. 
    /// </summary>
    public class DictionaryUpdateContext
	{
		String ModificationDate;
		TextWriter m_WriteFileTextWriter;
		FileStream m_WriteFileStream;
		XmlSerializer m_WriteSerializer;
		bool m_WriteFileExists;
		String m_WriteFileName;

		PhraseItem[] Phrase_Index = new PhraseItem[0];

		/// <summary>
		/// This function opens and updates en existing file to modify a single context.
		/// The file must be in Dictionary format. If a file with that name does not
		/// exist, this function will throw an expcetion.
		/// The context of all items is changed.
		/// </summary>
		public void UpdateContextforInTouchWindows(string dictionaryFullPath,
			string dictionaryFileName,
			string NewContext)
		{
			// Check whether the file exists.
			// If it does, open the serializer with this
			// document. Otherwise, an exception is thrown.
			DoesFileExists(dictionaryFullPath + Path.DirectorySeparatorChar + dictionaryFileName);
			// The serializer is built before the existence check result is used because the same
			// instance both reads the file and writes it back in CloseWriteFile.
			m_WriteSerializer = new XmlSerializer(typeof(PhraseItem[]));
			// Both handlers throw FormatException, so any element or attribute that does not map
			// onto PhraseItem aborts the whole update instead of being dropped silently.
			m_WriteSerializer.UnknownNode+=new XmlNodeEventHandler(serializer_UnknownNode);
			m_WriteSerializer.UnknownAttribute+=new XmlAttributeEventHandler(serializer_UnknownAttribute);

			if (m_WriteFileExists)
			{
				// The name is stored here because CloseWriteFile writes back to m_WriteFileName,
				// which makes this an in-place rewrite of the same file.
				m_WriteFileName = dictionaryFullPath + Path.DirectorySeparatorChar + dictionaryFileName;
				OpenExistingDictionary(dictionaryFullPath + Path.DirectorySeparatorChar + dictionaryFileName);
			}
			else
			{
				// It doesn't exist, but this version only updates.
				throw new FileNotFoundException("Dictionary file {0} could not be found",dictionaryFullPath + Path.DirectorySeparatorChar +  dictionaryFileName);
			}

			//modify context
			int num_phrases=Phrase_Index.GetLength(0);
			for (int i=0;i<num_phrases;i++) {
				StringBuilder phrasebuilder=new StringBuilder(Phrase_Index[i].Context);

				// Only positions 3 to 7 of each context are overwritten, so every existing Context
				// must be at least 8 characters and NewContext at least 5, or an index exception
				// stops the loop before anything is written.
				phrasebuilder[3]=NewContext[0];
				phrasebuilder[4]=NewContext[1];
				phrasebuilder[5]=NewContext[2];
				phrasebuilder[6]=NewContext[3];
				phrasebuilder[7]=NewContext[4];

				Phrase_Index[i].Context=phrasebuilder.ToString();
			}

			// Write the modified phrases back to the file.
			CloseWriteFile();

		}

		void DoesFileExists(string filename)
		{
			if(File.Exists(filename))
			{
				m_WriteFileExists = true;
			}
			else
			{
				m_WriteFileExists = false;
			}
		}

		void OpenExistingDictionary(string filename)
		{
			m_WriteFileStream = new FileStream(filename, FileMode.Open);
			// An empty dictionary deserializes to a zero-length array, which leaves the loop with
			// nothing to change and writes the file back unchanged.
			try
			{
				Phrase_Index = (PhraseItem[]) m_WriteSerializer.Deserialize(m_WriteFileStream);
			}
			finally
			{
				m_WriteFileStream.Close();
			}
		}

		public void CloseWriteFile()
		{
			ModificationDate = DateTime.Now.ToLongDateString();
			// StreamWriter truncates the file, so a failure during Serialize can leave it partly
			// written.
			m_WriteFileTextWriter = new StreamWriter(m_WriteFileName);
			m_WriteSerializer.Serialize(m_WriteFileTextWriter, Phrase_Index);
			m_WriteFileTextWriter.Close();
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
