// Small working replacement for the SmartFox client API.
// Typed containers. A Get of a missing key (or index), or of a value of another type, returns the default.
using System.Collections.Generic;
using System.Linq;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        int GetInt(string key);
        bool GetBool(string key);
        float GetFloat(string key);
        string GetUtfString(string key);
        ISFSObject GetSFSObject(string key);
        ISFSArray GetSFSArray(string key);
        void PutInt(string key, int value);
        void PutBool(string key, bool value);
        void PutFloat(string key, float value);
        void PutUtfString(string key, string value);
        void PutSFSObject(string key, ISFSObject value);
        void PutSFSArray(string key, ISFSArray value);
        bool ContainsKey(string key);
        string[] GetKeys();
        int Size();
    }

    public interface ISFSArray
    {
        void AddInt(int value);
        void AddUtfString(string value);
        void AddSFSObject(ISFSObject value);
        int GetInt(int index);
        string GetUtfString(int index);
        ISFSObject GetSFSObject(int index);
        int Size();
    }

    public class SFSObject : ISFSObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static SFSObject NewInstance() => new SFSObject();

        T Get<T>(string key) => values.TryGetValue(key, out var v) && v is T t ? t : default;

        public int GetInt(string key) => Get<int>(key);
        public bool GetBool(string key) => Get<bool>(key);
        public float GetFloat(string key) => Get<float>(key);
        public string GetUtfString(string key) => Get<string>(key);
        public ISFSObject GetSFSObject(string key) => Get<ISFSObject>(key);
        public ISFSArray GetSFSArray(string key) => Get<ISFSArray>(key);
        public void PutInt(string key, int value) => values[key] = value;
        public void PutBool(string key, bool value) => values[key] = value;
        public void PutFloat(string key, float value) => values[key] = value;
        public void PutUtfString(string key, string value) => values[key] = value;
        public void PutSFSObject(string key, ISFSObject value) => values[key] = value;
        public void PutSFSArray(string key, ISFSArray value) => values[key] = value;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public string[] GetKeys() => values.Keys.ToArray();
        public int Size() => values.Count;
        public override string ToString() => "{" + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)) + "}";
    }

    public class SFSArray : ISFSArray
    {
        readonly List<object> values = new List<object>();

        public static SFSArray NewInstance() => new SFSArray();

        T Get<T>(int index) => index >= 0 && index < values.Count && values[index] is T t ? t : default;

        public void AddInt(int value) => values.Add(value);
        public void AddUtfString(string value) => values.Add(value);
        public void AddSFSObject(ISFSObject value) => values.Add(value);
        public int GetInt(int index) => Get<int>(index);
        public string GetUtfString(int index) => Get<string>(index);
        public ISFSObject GetSFSObject(int index) => Get<ISFSObject>(index);
        public int Size() => values.Count;
        public override string ToString() => "[" + string.Join(", ", values) + "]";
    }
}
