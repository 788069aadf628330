/*
 * XML serialization helpers built on XmlSerializer for the object's runtime type or a given type.
 * They write to a file or a string and read from a file, a string or an embedded resource. One
 * binary helper writes to a MemoryStream with BinaryFormatter instead. The methods share no state.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;


namespace CysaNor.Util
{
	public class SerializeUtil
	{
		/// <summary>
		/// Creates or overwrites the file at pPath. Serialization errors propagate, and errors
		/// raised while flushing or closing the writer are swallowed, so the first failure is the
		/// one the caller sees.
		/// </summary>
		public static void Serialize(object pObject, string pPath)
		{
			StreamWriter myWriter = null;	
			try 
			{				
				myWriter = File.CreateText(pPath);
				XmlSerializer ser = new XmlSerializer(pObject.GetType());
				ser.Serialize(myWriter, pObject);
			}
			catch(Exception ex)
			{
				throw ex;
				
			}
			finally
			{
				if (myWriter != null)
				{
					try
					{
						myWriter.Flush();
						myWriter.Close();
					}
					catch
					{ }
				}
			}

		}

	    /// <summary>
	    /// The returned stream is left positioned at its end after writing, so a caller must seek
	    /// to 0 before reading from it.
	    /// </summary>
	    public static MemoryStream SerializeBinary(object pObject)
        {
            BinaryFormatter lBinary = new BinaryFormatter();
           
            MemoryStream lMemoryStream = new MemoryStream();
            
            lBinary.Serialize(lMemoryStream, pObject);
            
            return lMemoryStream;
        }

        /// <summary>
        /// pType must match the root element that was written, as with the file overload of
        /// Serialize.
        /// </summary>
        public static object Deserialize(Type pType, string pPath)
		{	
			StreamReader xmlTextReader = File.OpenText(pPath);
			XmlSerializer ser = new XmlSerializer (pType);			
			object obj = ser.Deserialize (xmlTextReader);
			xmlTextReader.Close();
			return obj;
		}

		/// <summary>
		/// Serializes into memory with pEncoding, then reads the bytes back as a string.
		/// </summary>
		public static string Serialize(object pObject, Encoding pEncoding)
		{
			XmlSerializer xmlSerial = new XmlSerializer(pObject.GetType());

			MemoryStream memoryStream = new MemoryStream();
			XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, pEncoding);
			xmlSerial.Serialize(xmlWriter, pObject);

			TextReader textReader = new StreamReader(memoryStream);
			// Serialization leaves the stream at its end. Without this seek, ReadToEnd would
			// return an empty string.
			memoryStream.Seek(0, SeekOrigin.Begin);
			string strRequestXML = textReader.ReadToEnd();

			memoryStream.Close();

			return strRequestXML;
		}

		public static Object DeserializeFromXML(Type pType, string pXML)
		{
			StringReader stringReader = new StringReader(pXML);
			XmlSerializer xmlSerial = new XmlSerializer(pType);
			return xmlSerial.Deserialize(stringReader);	
		}

		/// <summary>
		/// Looks up the resource by its full manifest name in the entry assembly. An unknown name
		/// yields a null stream, which makes the StreamReader constructor throw.
		/// </summary>
		public static Object DeserializeFromResourceName(Type pType, string pFullResourceName)
		{
			object obj = null;
			XmlSerializer xmlSerial = new XmlSerializer (pType);

			using(Stream objStream = Assembly.GetEntryAssembly().GetManifestResourceStream(pFullResourceName))
			using(StreamReader objStramReader = new StreamReader(objStream))
				obj = xmlSerial.Deserialize (objStramReader);

			return obj;
		}
	}	
}
