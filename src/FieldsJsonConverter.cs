using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Writes a GameEvent or a task of the save by its own type: the type's name, then every field
/// of the object and its base classes. Reading makes that type again and sets the fields.
/// </summary>
public class FieldsJsonConverter<T> : JsonConverter<T> where T : class
{
	static IEnumerable<FieldInfo> Fields(Type _type)
	{
		for (Type t = _type; t != null && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				yield return field;
			}
		}
	}

	public override void Write(Utf8JsonWriter _writer, T _value, JsonSerializerOptions _options)
	{
		_writer.WriteStartObject();
		_writer.WriteString("$type", _value.GetType().FullName);
		foreach (FieldInfo field in Fields(_value.GetType()))
		{
			_writer.WritePropertyName(field.DeclaringType.Name + "." + field.Name);
			JsonSerializer.Serialize(_writer, field.GetValue(_value), field.FieldType, _options);
		}
		_writer.WriteEndObject();
	}

	public override T Read(ref Utf8JsonReader _reader, Type _typeToConvert, JsonSerializerOptions _options)
	{
		_reader.Read();
		_reader.Read();
		Type type = Type.GetType(_reader.GetString());
		object value = RuntimeHelpers.GetUninitializedObject(type);
		Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>();
		foreach (FieldInfo field in Fields(type))
		{
			fields[field.DeclaringType.Name + "." + field.Name] = field;
		}
		while (_reader.Read() && _reader.TokenType == JsonTokenType.PropertyName)
		{
			FieldInfo field = fields[_reader.GetString()];
			_reader.Read();
			field.SetValue(value, JsonSerializer.Deserialize(ref _reader, field.FieldType, _options));
		}
		return (T)value;
	}
}
