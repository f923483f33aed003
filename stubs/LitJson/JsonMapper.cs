// Replacement of LitJson over Newtonsoft.Json: JsonMapper.ToObject<T>, ToObject (JsonData) and ToJson for public properties and fields.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public static class JsonMapper
    {
        // Members missing from the type are skipped; date-like strings stay strings.
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
        };

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static JsonData ToObject(string json)
        {
            return new JsonData(JsonConvert.DeserializeObject<JToken>(json, Settings));
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }
    }

    public class JsonData
    {
        readonly JToken _token;

        internal JsonData(JToken token)
        {
            _token = token;
        }

        public JsonData this[string key]
        {
            get { return new JsonData(((JObject)_token)[key] ?? throw new System.Collections.Generic.KeyNotFoundException(key)); }
        }

        public JsonData this[int index]
        {
            get { return new JsonData(((JArray)_token)[index]); }
        }

        public int Count
        {
            get { return ((JContainer)_token).Count; }
        }

        // A scalar gives its own text; an object or array gives its JSON.
        public override string ToString()
        {
            var value = _token as JValue;
            if (value == null) return _token.ToString(Formatting.None);
            return System.Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
