// Stand-in for JsonExSerializer.Serializer (the JsonExSerializer library is not served by a registry).
// Only the members the callers use (005 UltraTreeView); the JSON writing is handed on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace JsonExSerializer
{
    /// <summary>Serializes objects of one type to JSON text.</summary>
    public class Serializer
    {
        private readonly Type _type;
        private readonly JsonSerializerSettings _settings;

        private Serializer(Type type)
        {
            _type = type;
            _settings = new JsonSerializerSettings
            {
                // an object met again on the way down (a parent link) is left out instead of looping
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
        }

        public static Serializer GetSerializer(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            return new Serializer(type);
        }

        public string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o, _type, Formatting.None, _settings);
        }
    }
}
