// Stand-in for IKVM's ikvm.internal helpers that converted code calls: class literals, caller ids,
// the base of annotation attributes, field serialization and the intrinsic thread local.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace ikvm.@internal
{
	/// <summary>Foo.class: the java.lang.Class of T.</summary>
	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value => java.lang.Class.forType(typeof(T));
	}

	/// <summary>Identifies the caller of a reflective call; carries nothing here.</summary>
	public abstract class CallerID
	{
		protected CallerID() { }
	}

	/// <summary>A thread local whose subclass keeps the value in a thread-static field (get/set);
	/// removing it clears that field.</summary>
	public class IntrinsicThreadLocal : java.lang.ThreadLocal
	{
		public override void remove() => set(null);
	}

	/// <summary>Java serialization of a class's fields into a .NET SerializationInfo and back.</summary>
	public static class Serialization
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static IEnumerable<FieldInfo> Fields(object obj)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(java.lang.Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Instance))
					if (!f.IsNotSerialized)
						yield return f;
		}

		public static void writeObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo f in Fields(obj))
				info.AddValue(f.DeclaringType.Name + "." + f.Name, f.GetValue(obj), f.FieldType);
		}

		public static void readObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo f in Fields(obj))
				f.SetValue(obj, info.GetValue(f.DeclaringType.Name + "." + f.Name, f.FieldType));
		}
	}

	/// <summary>
	/// Base of the .NET attribute form of a Java annotation. Values are kept by element name: set
	/// from attribute arguments (setValue) or from IKVM's encoded definition (setDefinition); an
	/// element never set answers the default written on the annotation interface
	/// (AnnotationDefault). Reads convert to the element's Java type: System.Type to Class, a .NET
	/// enum or an encoded enum constant to the Java enum constant of the same name.
	/// Encoding: object[] { (byte)'@', "Ltype;", name, value, ... }; an enum value is
	/// object[] { (byte)'e', "Ltype;", "NAME" }, a class object[] { (byte)'c', "Ltype;" }, an array
	/// object[] { (byte)'[', values... }.
	/// </summary>
	public abstract class AnnotationAttributeBase : Attribute, java.lang.annotation.Annotation
	{
		private readonly java.lang.Class type;
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		protected AnnotationAttributeBase(java.lang.Class annotationType)
		{
			type = annotationType;
		}

		public java.lang.Class annotationType() => type;

		protected internal void setDefinition(object[] definition)
		{
			for (int i = 2; i + 1 < definition.Length; i += 2)
				values[(string)definition[i]] = definition[i + 1];
		}

		protected internal void setValue(string name, object value)
		{
			values[name] = value;
		}

		protected internal object getValue(string name)
		{
			MethodInfo element = type.type.GetMethod(name, Type.EmptyTypes);
			if (!values.TryGetValue(name, out object value))
			{
				var def = element?.GetCustomAttribute<IKVM.Attributes.AnnotationDefaultAttribute>();
				value = def?.Value;
			}
			return Decode(value, element?.ReturnType);
		}

		protected internal int getIntValue(string name) => Convert.ToInt32(getValue(name));
		protected internal long getLongValue(string name) => Convert.ToInt64(getValue(name));
		protected internal bool getBooleanValue(string name) => Convert.ToBoolean(getValue(name));

		private static object Decode(object value, Type target)
		{
			switch (value)
			{
				case Type t:
					return java.lang.Class.forType(t);
				case Enum e when target != null && typeof(java.lang.Enum).IsAssignableFrom(target):
					return java.lang.Enum.valueOf(target, e.ToString());
				case object[] enc when enc.Length > 0 && enc[0] is byte tag:
					switch ((char)tag)
					{
						case 'e': return java.lang.Enum.valueOf(java.lang.Class.forDescriptor((string)enc[1]), (string)enc[2]);
						case 'c': return java.lang.Class.forDescriptor((string)enc[1]);
						case '[':
							Type element = target?.GetElementType() ?? typeof(object);
							Array array = Array.CreateInstance(element, enc.Length - 1);
							for (int i = 1; i < enc.Length; i++)
								array.SetValue(Decode(enc[i], element), i - 1);
							return array;
					}
					break;
			}
			return value;
		}

		public override string ToString() => "@" + type.getName() + "(" + string.Join(", ", values.Keys) + ")";
	}
}

namespace ikvm.runtime
{
	public static class Util
	{
		public static java.lang.Class getClassFromObject(object o) => java.lang.Object.instancehelper_getClass(o);

		public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle) => java.lang.Class.forType(Type.GetTypeFromHandle(handle));

		/// <summary>The Java view of a .NET exception: Java exceptions as they are, the runtime faults
		/// that Java reports by its own classes mapped to those, anything else unchanged.</summary>
		public static Exception mapException(Exception x)
		{
			switch (x)
			{
				case NullReferenceException _: return new java.lang.NullPointerException();
				case InvalidCastException _: return new java.lang.ClassCastException(x.Message);
				case IndexOutOfRangeException _: return new java.lang.ArrayIndexOutOfBoundsException(x.Message);
				case System.Threading.ThreadInterruptedException _: return new java.lang.InterruptedException();
				case DivideByZeroException _: return new java.lang.ArithmeticException("/ by zero");
				default: return x;
			}
		}
	}
}
