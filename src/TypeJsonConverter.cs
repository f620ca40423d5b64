using System;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Writes a Type of the save by its full name, as a value or as a dictionary key.
/// </summary>
public class TypeJsonConverter : JsonConverter<Type>
{
	public override Type Read(ref Utf8JsonReader _reader, Type _typeToConvert, JsonSerializerOptions _options)
	{
		return _reader.TokenType == JsonTokenType.Null ? null : Type.GetType(_reader.GetString());
	}

	public override void Write(Utf8JsonWriter _writer, Type _value, JsonSerializerOptions _options)
	{
		_writer.WriteStringValue(_value.FullName);
	}

	public override Type ReadAsPropertyName(ref Utf8JsonReader _reader, Type _typeToConvert, JsonSerializerOptions _options)
	{
		return Type.GetType(_reader.GetString());
	}

	public override void WriteAsPropertyName(Utf8JsonWriter _writer, Type _value, JsonSerializerOptions _options)
	{
		_writer.WritePropertyName(_value.FullName);
	}
}
