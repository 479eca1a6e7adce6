// Replaces SaveGame of the SaveGameFree asset: each value is written as XML to a file named after its
// id in the engine's saved-data folder, so it comes back at the next start of the program.
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier + ".xml");

        public static void Save<T>(string identifier, T obj)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (var file = File.Create(PathOf(identifier))) new XmlSerializer(typeof(T)).Serialize(file, obj);
        }

        public static T Load<T>(string identifier) => Load(identifier, default(T));

        // The default comes back when nothing is saved under the id.
        public static T Load<T>(string identifier, T defaultValue)
        {
            if (!File.Exists(PathOf(identifier))) return defaultValue;
            using (var file = File.OpenRead(PathOf(identifier))) return (T)new XmlSerializer(typeof(T)).Deserialize(file);
        }
    }
}
