// Small working replacement for the SmartFox client API.
// Typed containers. A Get of a missing key, or of a value of another type, returns the default.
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
        void PutBool(string key, bool value);
        void PutSFSObject(string key, ISFSObject value);
        bool ContainsKey(string key);
    }

    public interface ISFSArray { }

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
        public void PutInt(string key, int value) => values[key] = value;
        public void PutBool(string key, bool value) => values[key] = value;
        public void PutFloat(string key, float value) => values[key] = value;
        public void PutUtfString(string key, string value) => values[key] = value;
        public void PutSFSObject(string key, ISFSObject value) => values[key] = value;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public override string ToString() => "{" + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)) + "}";
    }
}
