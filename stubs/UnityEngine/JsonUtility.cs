// Stand-in for Unity's JsonUtility (UnityEngine): System.Text.Json over public fields.
using System;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        // Writes the JSON's values over the object's fields; fields the JSON lacks, or whose value does not fit, keep theirs.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            Type type = objectToOverwrite.GetType();
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (f == null || f.IsInitOnly || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    try { f.SetValue(objectToOverwrite, p.Value.Deserialize(f.FieldType, options)); }
                    catch (JsonException) { }
                }
            }
        }
    }
}
