/*
 * An XML-serialized list of cached banners, each pairing the server's BBObject with the path of
 * its image file. LoadFromPersistentData creates the folder and an empty cachedBanners.xml when
 * missing, then deserializes it, so a first run yields an empty list. SaveCurrentCachedBanners
 * writes cachedBanners.xml in the data folder under persistentDataPath, and
 * DeleteCurrentCachedBanners removes that file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.Networking;
using PelteTra.Unity.Api;

namespace PelteTra.Unity.Common
{
    [XmlTypeAttribute("cached_banners_collection")]
    public class ImageCacheCollection
    {
        [XmlArray("cached_banners")]
        public List<ImageCacheDataModel> CachedBanners;

        static private void WriteDefault(string path)
        {
            ImageCacheCollection cachedBanners = new ImageCacheCollection();
            cachedBanners.CachedBanners = new List<ImageCacheDataModel>();

            // Every serializer here gets the same root name, so the files written can be read
            // back.
            var serializer = new XmlSerializer(typeof(ImageCacheCollection), new XmlRootAttribute("cached_banners_collection"));
            // The false argument overwrites rather than appends.
            TextWriter textWriter = new StreamWriter(path + "/cachedBanners.xml", false);
            serializer.Serialize(textWriter, cachedBanners);
            textWriter.Close();
        }

        public static ImageCacheCollection LoadFromPersistentData(string path)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            FileInfo fileInfo = new FileInfo(path + "/cachedBanners.xml");
            if (!fileInfo.Exists)
            {
                WriteDefault(path);
            }

            var serializer = new XmlSerializer(typeof(ImageCacheCollection), new XmlRootAttribute("cached_banners_collection"));
            using XmlReader textReader = XmlReader.Create(path + "/cachedBanners.xml");
            ImageCacheCollection cachedBanners = serializer.Deserialize(textReader) as ImageCacheCollection;
            textReader.Close();

            return cachedBanners;
        }

        public static void SaveCurrentCachedBanners(ImageCacheCollection cachedBanners)
        {
            var serializer = new XmlSerializer(typeof(ImageCacheCollection), new XmlRootAttribute("cached_banners_collection"));
            // Overwrites the file, and the data folder must already exist.
            TextWriter textWriter = new StreamWriter(Application.persistentDataPath + "/data/cachedBanners.xml");
            serializer.Serialize(textWriter, cachedBanners);
            textWriter.Close();
        }

        public static void DeleteCurrentCachedBanners()
        {
            FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/data/cachedBanners.xml");
            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }
        }
    }

    /// <summary>
    /// One cache entry: lookups match on Data.url, and ImgPath is where the JPEG was saved.
    /// </summary>
    public class ImageCacheDataModel
    {
        public BBObject Data;
        public string ImgPath;
    }
}
