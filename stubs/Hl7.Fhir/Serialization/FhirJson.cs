// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
// FHIR JSON both ways, by reflection over the model classes: element name = property name in camelCase,
// "resourceType" first, choice element Extension.value[x] named by its type, enums as their codes,
// nulls and empty lists left out; the parser dispatches on "resourceType" and skips unknown elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Hl7.Fhir.Model;
using Hl7.Fhir.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Hl7.Fhir.Serialization
{
    public static class FhirSerializer
    {
        /// <summary>The whole resource as FHIR JSON (summary: SummaryType.False, nothing left out).</summary>
        public static string SerializeResourceToJson(Resource resource, SummaryType summary)
        {
            // The summary argument is ignored here. The library's serializer uses it to leave
            // elements out, though with SummaryType.False it also writes them all.
            return FhirJson.ToToken(resource).ToString(Formatting.None);
        }
    }

    internal static class FhirJson
    {
        static readonly Type[] ChoiceTypes = { typeof(FhirString), typeof(Attachment) };

        static string ChoiceSuffix(Type t) => t == typeof(FhirString) ? "String" : t.Name;

        static IEnumerable<PropertyInfo> Elements(Type t) =>
            t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
             .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
             .OrderBy(p => Depth(p.DeclaringType));

        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        static string Camel(string name) => char.ToLowerInvariant(name[0]) + name.Substring(1);

        internal static string Code(Enum value)
        {
            string name = value.ToString();
            if (name.ToUpperInvariant() == name) return name;
            return Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "-$1").ToLowerInvariant();
        }

        /// <summary>The resource in the JSON text, null if its resourceType is not one of the model's.</summary>
        internal static Resource Read(string json, out JToken token)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                token = JToken.ReadFrom(reader);
            }
            // This gives null when resourceType names no model class here, and FromToken skips
            // elements it does not map. The library's FHIR JSON parser, with its default settings,
            // throws a FormatException on such input instead.
            return (Resource)FromToken(token, typeof(Resource));
        }

        internal static JToken ToToken(object value)
        {
            switch (value)
            {
                case null: return null;
                case string s: return new JValue(s);
                case Enum e: return new JValue(Code(e));
                case DateTimeOffset d: return new JValue(d.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture));
                case byte[] bytes: return new JValue(Convert.ToBase64String(bytes));
                case FhirString f: return f.Value == null ? null : new JValue(f.Value);
                case IList list:
                    var array = new JArray(list.Cast<object>().Select(ToToken).Where(x => x != null));
                    return array.Count == 0 ? null : array;
                case Base b:
                    var o = new JObject();
                    if (b is Resource r) o["resourceType"] = r.TypeName;
                    foreach (var p in Elements(b.GetType()))
                    {
                        object v = p.GetValue(b);
                        JToken t = ToToken(v);
                        if (t == null) continue;
                        string name = Camel(p.Name);
                        if (p.PropertyType == typeof(Element)) name += ChoiceSuffix(v.GetType());
                        o[name] = t;
                    }
                    return o;
                default: return new JValue(value); // long, int, bool
            }
        }

        internal static object FromToken(JToken token, Type type)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            if (u == typeof(string)) return (string)token;
            if (u.IsEnum)
            {
                string code = (string)token;
                foreach (Enum e in Enum.GetValues(u)) if (Code(e) == code) return e;
                return null; // a code this stand-in doesn't know
            }
            if (u == typeof(DateTimeOffset)) return DateTimeOffset.Parse((string)token, CultureInfo.InvariantCulture);
            if (u == typeof(byte[])) return Convert.FromBase64String((string)token);
            if (u == typeof(FhirString)) return new FhirString((string)token);
            if (typeof(IList).IsAssignableFrom(u))
            {
                var list = (IList)Activator.CreateInstance(u);
                Type itemType = u.GetGenericArguments()[0];
                foreach (JToken item in token as JArray ?? new JArray(token))
                {
                    object x = FromToken(item, itemType);
                    if (x != null) list.Add(x);
                }
                return list;
            }
            if (!typeof(Base).IsAssignableFrom(u)) return token.ToObject(u);
            if (!(token is JObject o)) return null;
            if (typeof(Resource).IsAssignableFrom(u))
            {
                // "resourceType" picks the class; one this stand-in doesn't have is skipped
                u = typeof(Resource).Assembly.GetType("Hl7.Fhir.Model." + (string)o["resourceType"]);
                if (u == null || !typeof(Resource).IsAssignableFrom(u) || u.IsAbstract || !type.IsAssignableFrom(u)) return null;
            }
            object result = Activator.CreateInstance(u);
            foreach (var p in Elements(u))
            {
                string name = Camel(p.Name);
                if (p.PropertyType == typeof(Element))
                {
                    Type choice = ChoiceTypes.FirstOrDefault(t => o[name + ChoiceSuffix(t)] != null);
                    if (choice != null) p.SetValue(result, FromToken(o[name + ChoiceSuffix(choice)], choice));
                }
                else if (o[name] != null)
                {
                    p.SetValue(result, FromToken(o[name], p.PropertyType));
                }
            }
            return result;
        }
    }
}
