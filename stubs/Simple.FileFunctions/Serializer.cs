// Replacement for Simple.FileFunctions (the maker's library, not available): XML files through
// XmlSerializer in UTF-8.
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Simple.FileFunctions
{
    public static class Serializer
    {
        public static void SerializeToXmlUtf8(object obj, string sFileName)
        {
            using (StreamWriter writer = new StreamWriter(sFileName, false, new UTF8Encoding(false)))
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
            }
        }

        public static T DeserializeFromXmlUtf8<T>(string sFileName)
        {
            using (StreamReader reader = new StreamReader(sFileName, Encoding.UTF8))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
