/*
 * Holds one component field as its name, its full type name and a value kept in the slot for that
 * type, so it can be serialized. The reflection constructor reads the field's current value from
 * the component; the name-and-type constructor leaves the values at their defaults until
 * SetFieldValue runs.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace AmplifyColor
{
	[Serializable]
	public class VolumeEffectField
	{
		public string fieldName;
		public string fieldType;
		public float valueSingle;
		public Color valueColor;
		public bool valueBoolean;
		public Vector2 valueVector2;
		public Vector3 valueVector3;
		public Vector4 valueVector4;
		
		
		public VolumeEffectField( FieldInfo info , Component component )
			: this( info.Name , info.FieldType.FullName )
		{
			object obj = info.GetValue( component );
			SetFieldValue( obj );
		}
		
		public VolumeEffectField( string name , string type )
		{
			fieldName = name;
			fieldType = type;
		}
		
		/// <summary>
		/// Unlisted types fall through and store nothing. The value must box exactly the listed
		/// type, so a boxed int for System.Single throws on unboxing.
		/// </summary>
		public void SetFieldValue(object value)
		{
			switch(fieldType)
			{
				case "System.Single":
					valueSingle = (float)value;
					break;
				case "System.Boolean":
					valueBoolean = (bool)value;
					break;
				case "UnityEngine.Color":
					valueColor = (Color)value;
					break;
				case "UnityEngine.Vector2":
					valueVector2 = (Vector2)value;
					break;
				case "UnityEngine.Vector3":
					valueVector3 = (Vector3)value;
					break;
				case "UnityEngine.Vector4":
					valueVector4 = (Vector4)value;
					break;
			}
		}
		
		/// <summary>
		/// Matches the six names SetFieldValue stores, so "System.Double" returns false.
		/// </summary>
		public static bool IsValidType(string type)
		{
			switch(type)
			{
				case "System.Single":
					return true;
				case "System.Boolean":
					return true;
				case "UnityEngine.Color":
					return true;
				case "UnityEngine.Vector2":
					return true;
				case "UnityEngine.Vector3":
					return true;
				case "UnityEngine.Vector4":
					return true;
				default:
					return false;
			}
		}
	}
}
