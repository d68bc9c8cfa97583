using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// Lets BinaryFormatter build only the types that save data is made of: the game's own classes and
/// enums, primitives, strings, dates, and lists and arrays of these. A save file that names any
/// other type stops the load with a SerializationException before that type is created.
/// </summary>
public class SaveFileBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		Type type = Type.GetType(typeName + ", " + assemblyName);
		if (type == null || !IsSaveDataType(type))
		{
			throw new SerializationException("Not a save data type: " + typeName);
		}
		return type;
	}

	static bool IsSaveDataType(Type type)
	{
		if (type.IsArray)
		{
			return IsSaveDataType(type.GetElementType());
		}
		if (type.IsGenericType)
		{
			return type.GetGenericTypeDefinition() == typeof(List<>) && IsSaveDataType(type.GetGenericArguments()[0]);
		}
		return type.Assembly == typeof(SaveFileBinder).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime);
	}
}
