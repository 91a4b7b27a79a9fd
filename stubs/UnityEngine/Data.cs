// Part of the Unity engine stand-in: PlayerPrefs (in memory, saved as JSON under
// Application.persistentDataPath) and JsonUtility (public and [SerializeField] fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {

		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool loaded;

		static string FilePath {
			get { return Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.json"); }
		}

		// The first use reads back what an earlier run saved.
		static Dictionary<string, object> Values {
			get {
				if (!loaded) {
					loaded = true;
					Load();
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
		}

		/// <summary>
		/// Only this call writes the file, so values set after the last Save are lost when the
		/// program ends; Unity also writes its prefs when the application quits.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(EngineHost.PersistentDataPath);
			using (var stream = new MemoryStream()) {
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true })) {
					writer.WriteStartObject();
					foreach (KeyValuePair<string, object> pair in Values) {
						if (pair.Value is int number) {
							writer.WriteNumber(pair.Key, number);
						} else {
							writer.WriteString(pair.Key, (string)pair.Value);
						}
					}
					writer.WriteEndObject();
				}
				File.WriteAllBytes(FilePath, stream.ToArray());
			}
		}

		internal static void Clear()
		{
			values.Clear();
			loaded = true;
		}

		static void Load()
		{
			if (!File.Exists(FilePath)) {
				return;
			}
			try {
				using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(FilePath))) {
					foreach (JsonProperty property in document.RootElement.EnumerateObject()) {
						values[property.Name] = property.Value.ValueKind == JsonValueKind.Number ? property.Value.GetInt32() : (object)property.Value.GetString();
					}
				}
			} catch (Exception e) when (e is JsonException || e is FormatException || e is InvalidOperationException) {
				Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message);
			}
		}
	}

	// Fills and writes the fields Unity serializes: public or [SerializeField] ones of ints, floats,
	// bools, strings, enums, nested [Serializable] classes, and arrays or Lists of those.
	public static class JsonUtility {

		const int MaxDepth = 10;

		public static T FromJson<T>(string json)
		{
			if (string.IsNullOrEmpty(json)) {
				throw new ArgumentException("JSON parse error: The document is empty.");
			}
			JsonDocument document;
			try {
				document = JsonDocument.Parse(json);
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message);
			}
			using (document) {
				if (document.RootElement.ValueKind != JsonValueKind.Object) {
					throw new ArgumentException("JSON must represent an object type.");
				}
				return (T)ReadObject(typeof(T), document.RootElement, 0);
			}
		}

		public static string ToJson(object obj)
		{
			if (obj is null) {
				return "";
			}
			using (var stream = new MemoryStream()) {
				using (var writer = new Utf8JsonWriter(stream)) {
					WriteObject(writer, obj, 0);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		// Made with the parameterless constructor when there is one, else without any.
		static object NewInstance(Type type)
		{
			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			var fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				fields.InsertRange(0, Object.SerializedFields(t));
			}
			// Fields that hold engine objects are dropped here, so they are neither written nor
			// read back; Unity's JsonUtility writes such references as instance IDs instead.
			fields.RemoveAll(f => typeof(Object).IsAssignableFrom(f.FieldType));
			return fields;
		}

		static bool IsSerializableClass(Type type)
		{
			return type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
		}

		// A missing field keeps its value, except that a nested class is never left null (as in
		// Unity); json may be default (undefined) for an object with no data.
		static object ReadObject(Type type, JsonElement json, int depth)
		{
			object target = NewInstance(type);
			foreach (FieldInfo field in Fields(type)) {
				if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty(field.Name, out JsonElement value)) {
					field.SetValue(target, Read(field.FieldType, value, depth));
				} else if (IsSerializableClass(field.FieldType) && field.GetValue(target) == null && depth < MaxDepth) {
					field.SetValue(target, ReadObject(field.FieldType, default(JsonElement), depth + 1));
				}
			}
			return target;
		}

		static object Read(Type type, JsonElement json, int depth)
		{
			if (type == typeof(string)) {
				return json.ValueKind == JsonValueKind.String ? json.GetString() : (json.ValueKind == JsonValueKind.Null ? null : json.GetRawText());
			}
			if (type == typeof(int)) {
				return (int)Number(json);
			}
			if (type == typeof(long)) {
				return (long)Number(json);
			}
			if (type == typeof(float)) {
				return (float)Number(json);
			}
			if (type == typeof(double)) {
				return Number(json);
			}
			if (type == typeof(bool)) {
				return json.ValueKind == JsonValueKind.True || Number(json) != 0;
			}
			if (type.IsEnum) {
				return Enum.ToObject(type, (long)Number(json));
			}
			Type element = ElementType(type);
			if (element != null) {
				var items = new List<object>();
				if (json.ValueKind == JsonValueKind.Array) {
					foreach (JsonElement item in json.EnumerateArray()) {
						items.Add(Read(element, item, depth));
					}
				}
				IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++) {
					if (type.IsArray) {
						list[i] = items[i];
					} else {
						list.Add(items[i]);
					}
				}
				return list;
			}
			if (IsSerializableClass(type) && depth < MaxDepth) {
				return ReadObject(type, json, depth + 1);
			}
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		// Numbers, and (leniently) numbers written as strings, and true as 1.
		static double Number(JsonElement json)
		{
			switch (json.ValueKind) {
			case JsonValueKind.Number:
				return json.GetDouble();
			case JsonValueKind.String:
				return double.TryParse(json.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed) ? parsed : 0;
			case JsonValueKind.True:
				return 1;
			default:
				return 0;
			}
		}

		// The element type of a one-dimensional array or List<T>; null for anything else.
		static Type ElementType(Type type)
		{
			if (type.IsArray) {
				return type.GetElementType();
			}
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		}

		static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
		{
			writer.WriteStartObject();
			foreach (FieldInfo field in Fields(obj.GetType())) {
				writer.WritePropertyName(field.Name);
				WriteValue(writer, field.FieldType, field.GetValue(obj), depth);
			}
			writer.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter writer, Type type, object value, int depth)
		{
			switch (value) {
			case string text:
				writer.WriteStringValue(text);
				return;
			case bool flag:
				writer.WriteBooleanValue(flag);
				return;
			case Enum choice:
				writer.WriteNumberValue(Convert.ToInt64(choice, CultureInfo.InvariantCulture));
				return;
			case int or long:
				writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
				return;
			case float single:
				writer.WriteNumberValue(single);
				return;
			case double number:
				writer.WriteNumberValue(number);
				return;
			case IList list:
				Type element = ElementType(type) ?? typeof(object);
				writer.WriteStartArray();
				foreach (object item in list) {
					WriteValue(writer, element, item, depth);
				}
				writer.WriteEndArray();
				return;
			}
			if (value is null && type == typeof(string)) {
				writer.WriteStringValue("");
			} else if (value is not null && IsSerializableClass(type) && depth < MaxDepth) {
				WriteObject(writer, value, depth + 1);
			} else {
				writer.WriteStartObject();
				writer.WriteEndObject();
			}
		}
	}
}
