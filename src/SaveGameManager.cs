/*
 * Keeps the save data registered under a key and reads and writes it all as one JSON save file in
 * Application.persistentDataPath. A key missing from the file gets fresh data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace AFramework
{
    public class SaveGameManager
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "save.json"); }
        }

        public void Register(string key, Type type)
        {
            types[key] = type;
        }

        public T Get<T>(string key)
        {
            return (T)data[key];
        }

        // reload reads the file again even when the data is already loaded; createNew gives fresh
        // data to a key that the file does not hold.
        public void Load(bool reload, bool createNew)
        {
            JsonObject file = File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject();
            foreach (KeyValuePair<string, Type> pair in types)
            {
                if (reload || !data.ContainsKey(pair.Key))
                {
                    data[pair.Key] = file[pair.Key] != null ? file[pair.Key].Deserialize(pair.Value, options) : createNew ? Activator.CreateInstance(pair.Value) : null;
                }
            }
        }

        public void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data, options));
        }
    }
}
