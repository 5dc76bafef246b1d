/*
 * Reads and writes XML-serializable objects as UTF-8 files without a byte order mark, turning any
 * exception into a fallback result instead of throwing.
 */
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

namespace GTRIP
{
	enum GtType	{Unknown, GTX4, GTXpro, GTX6};
	
	class GtDictionary : Dictionary <string, GtType> {}

	class Utility
	{
		/// <summary>
		/// Returns init when the file is missing, unreadable or doesn't match TYPE.
		/// </summary>
		public static TYPE LoadXML<TYPE>(string file, TYPE init)
		{
			TYPE value = init;
			
			try
			{
				XmlSerializer Szer = new XmlSerializer(typeof(TYPE));
				using (StreamReader sr = new StreamReader(file, new UTF8Encoding(false)))
					value = (TYPE)Szer.Deserialize(sr);
			}
			catch{}
			
			return value;
		}
		
		/// <summary>
		/// On failure value keeps its prior contents and false is returned.
		/// </summary>
		public static bool LoadXML<TYPE>(string file, ref TYPE value)
		{
			bool bSuccess = false;
			
			try
			{
				XmlSerializer Szer = new XmlSerializer(typeof(TYPE));
				using (StreamReader sr = new StreamReader(file, new UTF8Encoding(false)))
					value = (TYPE)Szer.Deserialize(sr);
				
				bSuccess = true;
			}
			catch{}
			
			return bSuccess;
		}
		
		public static bool SaveXML<TYPE>(string file, TYPE value)
		{
			bool bSuccess = false;
			
			try
			{
				XmlSerializer Szer = new XmlSerializer(typeof(TYPE));
				// The file is opened for overwrite, so a failed Serialize can leave it truncated.
				using (StreamWriter sr = new StreamWriter(file, false, new UTF8Encoding(false)))
					Szer.Serialize(sr, value);
				
				bSuccess = true;
			}
			catch{}

			return bSuccess;
		}
	}
} // GTrip
