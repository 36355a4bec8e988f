// Stand-in for the Unity engine: JsonUtility with Unity's field rules (public fields and
// [SerializeField] private ones, base classes included; no properties, no [NonSerialized]),
// handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private sealed class UnityFieldResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				return ObjectCloner.SerializedFields(objectType).Cast<MemberInfo>().ToList();
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				property.Readable = true;
				property.Writable = true;
				return property;
			}
		}

		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new UnityFieldResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			Converters = { new AssetReferenceConverter() }
		};

		/// <summary>An object reference in data is the Resources path of the asset.</summary>
		private sealed class AssetReferenceConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				return reader.Value is string path ? Resources.Load(path, objectType) : null;
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteNull();
		}

		public static string ToJson(object obj) => ToJson(obj, false);

		public static string ToJson(object obj, bool prettyPrint)
		{
			// An engine object is written as its serialized fields; the converter writes only references to one as null.
			object data = obj is Object ? ObjectCloner.SerializedFields(obj.GetType()).ToDictionary(f => f.Name, f => f.GetValue(obj)) : obj;
			return obj == null ? "" : JsonConvert.SerializeObject(data, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
		}

		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

		public static object FromJson(string json, Type type)
		{
			if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			return JsonConvert.DeserializeObject(json, type, Settings);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			try
			{
				JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
			}
			catch (JsonException e)
			{
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}
	}
}
