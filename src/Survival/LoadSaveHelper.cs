/*
 * Stores save objects as AES-encrypted, base64-encoded XML under Unity's persistent data folder,
 * with a current file and an Old backup for each save. SaveWithBackup serializes to a Temp file on
 * a background thread, then MoveTempSave checks that the Temp file decrypts and deserializes
 * before rotating current to Old and Temp to current, all under one lock. On load,
 * CheckCurrentAndOld picks the first of current and Old that passes the same check, and Load
 * decrypts and deserializes it. The key comes from the device identifier, so a file decrypts only
 * where that identifier is the same.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using Survival;
using System.Xml;
using System.Xml.Serialization;
using Survival.Save;
using System.Threading;


namespace Survival
{
	public class LoadSaveHelper
	{
		private static readonly string PrivateKey = SystemInfo.deviceUniqueIdentifier.Replace ("-", string.Empty);

		/// <summary>
		/// Serializes all background saves, the temp write and the rotation, so two threads never
		/// write the same temp file or move the same current and backup files at once.
		/// </summary>
		private static object _lock = new object ();

		/// <summary>
		/// With encrypt set, the XML is built in memory, encrypted and written as one base64 line;
		/// otherwise it is written as plain XML. FileMode.Create replaces any file already at path.
		/// </summary>
		private static void SaveData(XmlSerializer serializer, string path, object toSaveObj, bool encrypt)
		{
			if (encrypt) 
			{
				using (MemoryStream stream = new MemoryStream ()) 
				{
					serializer.Serialize (stream, toSaveObj);
					stream.Flush ();
					stream.Position = 0;

					string src = new StreamReader (stream).ReadToEnd ();
					FileStream file = new FileStream (path, FileMode.Create);						
					StreamWriter write = new StreamWriter (file);
					write.WriteLine (EncryptData (src));
					write.Close ();
					file.Close ();
				}
			} 
			else 
			{
				TextWriter write = new StreamWriter (path);
				serializer.Serialize (write, toSaveObj);
				write.Close ();
			}
		}

		/// <summary>
		/// If the Temp file fails the check, it is deleted and the current and Old files stay as
		/// they were, so a bad write never replaces a good save. The calling thread already holds
		/// the lock, and C# locks are reentrant, so this lock does not block.
		/// </summary>
		private static void MoveTempSave(XmlSerializer serializer, string tempSavePath, string pathData, string pathOldData, bool encrypt)
		{
			lock (_lock) 
			{
				if (CheckData (tempSavePath, serializer, encrypt))
				{
					if (File.Exists (pathData)) 
					{
						// File.Move throws when the target exists, so the old backup is removed
						// first; File.Delete does nothing when the file is missing.
						File.Delete (pathOldData);
						File.Move (pathData, pathOldData);
					}
					File.Delete (pathData);
					File.Move (tempSavePath, pathData);
				}
				else
				{
					File.Delete (tempSavePath);
				}
			}
		}

		/// <summary>
		/// Example: path "data/items" gives items.xml, itemsTemp.xml and itemsOld.xml in
		/// persistentDataPath/data. The call returns at once; dataObj is captured by reference and
		/// serialized later on the thread.
		/// </summary>
		public static void SaveWithBackup<T>(string xmlRoot, T dataObj, string path, bool encrypt = true) where T: class, new()
		{
			XmlSerializer serializer = new XmlSerializer (dataObj.GetType (), new XmlRootAttribute (xmlRoot));

			string tempSavePath = string.Format("{0}/{1}Temp.xml", Application.persistentDataPath, path);
			string pathOldData = string.Format("{0}/{1}Old.xml", Application.persistentDataPath, path);
			path = string.Format("{0}/{1}.xml", Application.persistentDataPath, path);

			ThreadStart threadStart = delegate()
			{ SaveData (serializer, tempSavePath, dataObj, encrypt); };
			threadStart += delegate()
			{ MoveTempSave (serializer, tempSavePath, path, pathOldData, encrypt); };

			// The combined delegate runs SaveData and then MoveTempSave in that order, and the
			// outer lock keeps other saves away from the Temp, current and Old files until both
			// steps finish.
			Thread thread = new Thread (() => { lock (_lock) threadStart (); });
			thread.IsBackground = true;
			thread.Start ();
		}

		/// <summary>
		/// Any exception yields false, for example a missing file, text that is not base64, a
		/// padding error from a wrong key, or XML that does not match the serializer. The
		/// deserialized object is discarded.
		/// </summary>
		private static bool CheckData(string path, XmlSerializer serializer, bool encrypt)
		{
			bool toReturn = false;
			try 
			{
				if (encrypt) 
				{
					string src;
					using (StreamReader read = new StreamReader (path)) 
					{
						src = DecryptData (read.ReadToEnd ());
					}

					using (TextReader read = new StringReader (src)) 
					{
						serializer.Deserialize (read);
						toReturn = true;
					}
				} 
				else 
				{
					XmlReader read = XmlReader.Create (path);
					serializer.Deserialize (read);
					read.Close ();
					toReturn = true;

				}
			}
			catch {
				toReturn = false;
			}

			return toReturn;
		}

		/// <summary>
		/// Returns true with actualPath on the current file if it passes CheckData, otherwise on
		/// the Old file if that passes. When neither passes, it returns false and leaves actualPath
		/// on the current file, where callers write their defaults. The Temp file is never
		/// considered.
		/// </summary>
		public static bool CheckCurrentAndOld(string path, out string actualPath, XmlSerializer serializer, bool encrypt = true)
		{
			string pathOldData = string.Format("{0}/{1}Old.xml", Application.persistentDataPath, path);
			path = string.Format("{0}/{1}.xml", Application.persistentDataPath, path, SaveController.CurrentSlot);


			FileInfo fileInfo = new FileInfo (path);
			actualPath = path;
			if (!fileInfo.Exists || !(CheckData (path, serializer, encrypt))) 
			{
				fileInfo = new FileInfo (pathOldData);
				if (!fileInfo.Exists || !CheckData (pathOldData, serializer, encrypt)) 
				{
					return false;
				}
				else
				{
					actualPath = pathOldData;
				}
			}
			return true;
		}
			
		/// <summary>
		/// Always decrypts, so it reads only files written with encryption on; a missing file gives
		/// null and a warning. The line break WriteLine added is whitespace, which base64 decoding
		/// skips.
		/// </summary>
		public static T Load<T>(string path) where T: class
		{
			if (!File.Exists (path)) 
			{
				Debug.LogWarning ("File " + path + " does not exist!");
				return null;	
			}
			T serializableObject = null;
			string src;
			using (StreamReader read = new StreamReader (path)) 
			{
				src = DecryptData (read.ReadToEnd ());
			}
			MemoryStream mem = new MemoryStream ();
			StreamWriter write = new StreamWriter (mem);
			using (write) 
			{
				write.AutoFlush = true;
				write.WriteLine (src);
				mem.Position = 0;
				serializableObject = new XmlSerializer (typeof(T)).Deserialize (mem) as T;
			}
			return serializableObject;
		}
		/// <summary>
		/// Зберігає сереалізованный об'єкт "value" у файл (штучне кодування щоб не можно було легко переглянути його в іншому програмному коді)
		/// </summary>
		/// <param name="path">Шлях для збереження </param>
		/// <typeparam name="T">Тип даних</typeparam>
		public static void Save<T> (string path, object value, string root) where T: class
		{
			// Writes synchronously, with no Temp file or backup, and replaces any file at path;
			// the loaders use it for default data.
			XmlSerializer ser = new XmlSerializer (typeof(T), new XmlRootAttribute(root));

			using (MemoryStream stream = new MemoryStream ()) 
			{
				ser.Serialize (stream, value);
				stream.Flush ();
				stream.Position = 0;

				string src = new StreamReader(stream).ReadToEnd();
				FileStream file = new FileStream (path, FileMode.Create);					
				StreamWriter write = new StreamWriter (file);
				write.WriteLine (EncryptData (src));
				write.Close ();
				file.Close ();

			}
		}
		/// <summary>
		/// Зашифровка даннх
		/// </summary>
		/// <returns>Строка с зашифрованными данными в формате base64 для того чтобы можна было легко читать и записувать строки</returns>
		/// <param name="toEncrypt">Строка для зашифрования</param>
		public static string EncryptData(string toEncrypt)
		{
			// PKCS7 always pads, so n input bytes become the next multiple of 16 above n. For
			// example, 20 bytes become 32, which encode to 44 base64 characters.
			var bytesToEncrypt = Encoding.UTF8.GetBytes(toEncrypt);
			var rm = CreateRijndaelManaged ();

			ICryptoTransform ct = rm.CreateEncryptor ();
			byte[] rv = ct.TransformFinalBlock (bytesToEncrypt, 0, bytesToEncrypt.Length);
			return Convert.ToBase64String (rv, 0, rv.Length);

		}
		/// <summary>
		/// Расшифровывание данных
		/// </summary>
		/// <returns>Строка с расшифрованными данными</returns>
		/// <param name="toDecrypt">Строка для расшифрования, обязательно в формате base64</param>
		public static string DecryptData(string toDecrypt)
		{
			// May throw on input that is not base64 or on a padding mismatch from another key;
			// CheckData turns these into false.
			var bytesToDecrypt = Convert.FromBase64String(toDecrypt);
			var rm = CreateRijndaelManaged ();

			ICryptoTransform ct = rm.CreateDecryptor ();
			byte[] rv = ct.TransformFinalBlock (bytesToDecrypt, 0, bytesToDecrypt.Length);

			return Encoding.UTF8.GetString (rv);
		}

		/// <summary>
		/// Uses the first 16 UTF-8 bytes of the key, giving AES-128. Array.Copy throws if the
		/// identifier is shorter than 16 bytes. The IV is fixed (zero), so a file written by one
		/// instance decrypts in another.
		/// </summary>
		static RijndaelManaged CreateRijndaelManaged()
		{
			byte[] bytesPrivateKey = Encoding.UTF8.GetBytes (PrivateKey);
			RijndaelManaged rm = new RijndaelManaged ();
			byte[] bytesKey = new byte[16];

			Array.Copy (bytesPrivateKey, 0, bytesKey, 0, 16);
			rm.Key = bytesKey;
			rm.IV = new byte[16];

			rm.Mode = CipherMode.CBC;
			rm.Padding = PaddingMode.PKCS7;

			return rm;
		}
	}

	namespace Save
	{
		public class BalanceCollection
		{

		}

		[XmlType("balance")]
		public class BalanceDataCollection
		{
			[XmlAttribute("golds")]
			public float Golds;

			[XmlAttribute("SAPPHIREs")]
			public float CrystalEggs;

			[XmlAttribute("ancillary")]
			public float Ancillary;

			[XmlAttribute("noads")]
			public bool NoAds;

			/// <summary>
			/// Seeds a new balance file from PlayerPrefs values that default to 0, and creates the
			/// noAds key as 0 if it is absent; NoAds is true only when that key holds 1.
			/// </summary>
			private static void WriteDefault(string path)
			{
				BalanceDataCollection balance = new BalanceDataCollection ();
				balance.CrystalEggs = PlayerPrefs.GetFloat ("BalanceCrystalEgg", 0);
				balance.Golds = PlayerPrefs.GetFloat ("BalanceGold", 0);
				balance.Ancillary = PlayerPrefs.GetFloat ("BalanceAncillary", 0);
				if (!PlayerPrefs.HasKey ("Balance.noAds")) 
				{
					PlayerPrefs.SetInt ("Balance.noAds", 0);
					PlayerPrefs.Save ();
				}
				balance.NoAds = PlayerPrefs.GetInt ("Balance.noAds") == 1 ;
				LoadSaveHelper.Save<BalanceDataCollection> (path, balance, "balance");
			}

			/// <summary>
			/// The path argument only names the folder to create; it is then overwritten with the
			/// file CheckCurrentAndOld resolves for data/balance.
			/// </summary>
			public static BalanceDataCollection LoadFromPersistentData(string path)
			{
				XmlSerializer serializer = new XmlSerializer (typeof(BalanceDataCollection), new XmlRootAttribute("balance"));

				var dInfo = new DirectoryInfo (path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/balance", out path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<BalanceDataCollection> (path);
			}

			public static void SaveCurrentBalance(BalanceDataCollection balance)
			{
				LoadSaveHelper.SaveWithBackup<BalanceDataCollection> ("balance", balance, "data/balance");
			}

			public static void DeleteBalance()
			{
				// Only balance.xml is removed; balanceOld.xml stays, so the next load falls back
				// to it if it still passes the check.
				FileInfo fileInfo = new FileInfo (Application.persistentDataPath + "/data/balance.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
			}
		}
	}
}
