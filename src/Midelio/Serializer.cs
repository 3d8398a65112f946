using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Midelio
{
    // BinaryFormatter keeps private fields and the runtime type of what it saves.
    public static class Serializer
    {
        public static void SaveSerializableObjectToFile<T>(T obj, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        public static T LoadSerializableObjectFromFile<T>(string path)
        {
            if (!File.Exists(path))
            {
                return default(T);
            }

            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
