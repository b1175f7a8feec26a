// Stand-in for java.lang.reflect over System.Reflection: Method, Field, Type, ParameterizedType,
// Modifier, Array, InvocationTargetException. Generic types come from the IKVM Signature attribute
// on the member (Java generics are erased in the .NET types). Method.invoke and Field.get/set take
// and give Java boxes (java.lang.Integer ...), as Java reflection does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IKVM.Attributes;
using ikvm.@internal;

namespace java.lang.reflect
{
	public interface Type
	{
	}

	public interface ParameterizedType : Type
	{
		Type[] getActualTypeArguments();
		Type getRawType();
	}

	public interface InvocationHandler
	{
		object invoke(object proxy, Method method, object[] args);
	}

	[Serializable]
	public class InvocationTargetException : ReflectiveOperationException
	{
		public InvocationTargetException(System.Exception target) : base(null, target) { }
		public InvocationTargetException(System.Exception target, string message) : base(message, target) { }
	}

	public sealed class Method : Object
	{
		private readonly MethodInfo method;

		private Method(MethodInfo method) { this.method = method; }

		internal static Method Of(MethodInfo method) => new Method(method);

		public string getName() => method.Name;
		public Class getDeclaringClass() => Class.forType(method.DeclaringType);
		public Class getReturnType() => Class.forType(method.ReturnType);
		public Class[] getParameterTypes() => method.GetParameters().Select(p => Class.forType(p.ParameterType)).ToArray();
		/// <summary>
		/// The flag is ignored, unlike Java, which records it to skip access checks; invoke here
		/// goes through MethodInfo.Invoke whatever the flag says.
		/// </summary>
		public void setAccessible(bool flag) { }

		public Type getGenericReturnType() => Signatures.ForMethodSafe(method, out _) ?? Class.forType(method.ReturnType);

		public Type[] getGenericParameterTypes()
		{
			Signatures.ForMethodSafe(method, out Type[] parameters);
			ParameterInfo[] ps = method.GetParameters();
			return ps.Select((p, i) => parameters != null && parameters.Length == ps.Length && parameters[i] != null ? parameters[i] : Class.forType(p.ParameterType)).ToArray();
		}

		/// <summary>The checked exceptions the Java method declares (IKVM's Throws attribute).</summary>
		public Class[] getExceptionTypes()
		{
			var list = new List<Class>();
			foreach (ThrowsAttribute t in method.GetCustomAttributes<ThrowsAttribute>())
				foreach (string name in t.Classes)
					try { list.Add(Class.forName(name)); }
					catch (ClassNotFoundException) { }
			return list.ToArray();
		}

		public object invoke(object obj, object[] args)
		{
			ParameterInfo[] ps = method.GetParameters();
			if ((args?.Length ?? 0) != ps.Length)
				throw new IllegalArgumentException("wrong number of arguments");
			if (!method.IsStatic && obj == null)
				throw new NullPointerException();
			object[] netArgs = ps.Select((p, i) => Boxing.ToNet(args[i], p.ParameterType)).ToArray();
			object result;
			try
			{
				result = method.Invoke(obj, netArgs);
			}
			catch (TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				throw new IllegalArgumentException(e.Message);
			}
			catch (TargetException e)
			{
				throw new IllegalArgumentException(e.Message);
			}
			return Boxing.ToJava(result);
		}

		public object invoke(object obj, object[] args, CallerID callerID) => invoke(obj, args);

		public annotation.Annotation getAnnotation(Class annotationClass) => Class.FindAnnotation(method, annotationClass);
		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;

		public override bool equals(object obj) => obj is Method m && m.method == method;
		public override int hashCode() => method.GetHashCode();

		public override string toString()
		{
			// Unlike Java, the text has no modifiers and no throws clause, so it reads "void
			// pkg.A.run()" where Java gives "public void pkg.A.run()".
			return getReturnType().getName() + " " + getDeclaringClass().getName() + "." + method.Name + "(" + string.Join(",", getParameterTypes().Select(c => c.getName())) + ")";
		}
	}

	public sealed class Constructor : Object
	{
		private readonly ConstructorInfo ctor;

		internal Constructor(ConstructorInfo ctor) { this.ctor = ctor; }

		public Class getDeclaringClass() => Class.forType(ctor.DeclaringType);

		public object newInstance(object[] args)
		{
			ParameterInfo[] ps = ctor.GetParameters();
			if ((args?.Length ?? 0) != ps.Length)
				throw new IllegalArgumentException("wrong number of arguments");
			try
			{
				// Unlike Method.invoke, an ArgumentException from a wrongly typed argument is not
				// turned into the IllegalArgumentException that Java throws.
				return ctor.Invoke(ps.Select((p, i) => Boxing.ToNet(args[i], p.ParameterType)).ToArray());
			}
			catch (TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
		}

		public object newInstance(object[] args, CallerID callerID) => newInstance(args);
	}

	public sealed class Field : Object
	{
		private readonly FieldInfo field;

		internal Field(FieldInfo field) { this.field = field; }

		public string getName() => field.Name;
		public Class getDeclaringClass() => Class.forType(field.DeclaringType);
		public Class getType() => Class.forType(field.FieldType);
		public Type getGenericType() => Signatures.ForField(field) ?? Class.forType(field.FieldType);
		public void setAccessible(bool flag) { }
		public object get(object obj) => Boxing.ToJava(field.GetValue(obj));

		public void set(object obj, object value)
		{
			try
			{
				field.SetValue(obj, Boxing.ToNet(value, field.FieldType));
			}
			catch (ArgumentException e)
			{
				throw new IllegalArgumentException(e.Message);
			}
		}

		public annotation.Annotation getAnnotation(Class annotationClass) => Class.FindAnnotation(field, annotationClass);
		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;
		public override bool equals(object obj) => obj is Field f && f.field == field;
		public override int hashCode() => field.GetHashCode();
		public override string toString() => getType().getName() + " " + getDeclaringClass().getName() + "." + field.Name;
	}

	public static class Array
	{
		/// <summary>
		/// A negative length throws .NET's ArgumentOutOfRangeException here, where Java throws
		/// NegativeArraySizeException.
		/// </summary>
		public static object newInstance(Class componentType, int length) => System.Array.CreateInstance(componentType.getType(), length);
	}

	/// <summary>Reads IKVM's generic signatures ("Ljava/util/List<Ljava/lang/String;>;").
	/// A type variable or wildcard reads as null; callers then fall back to the erased type.</summary>
	internal static class Signatures
	{
		private sealed class Parameterized : Object, ParameterizedType
		{
			private readonly Class raw;
			private readonly Type[] args;

			internal Parameterized(Class raw, Type[] args) { this.raw = raw; this.args = args; }

			public Type[] getActualTypeArguments() => (Type[])args.Clone();
			public Type getRawType() => raw;
			public override string toString() => raw.getName() + "<" + string.Join(", ", args.Select(a => a?.ToString() ?? "?")) + ">";
			public override bool equals(object obj) => obj is Parameterized p && p.raw == raw && p.args.SequenceEqual(args);
			public override int hashCode() => raw.hashCode();
		}

		internal static Type ForField(FieldInfo field)
		{
			string sig = field.GetCustomAttribute<SignatureAttribute>()?.Signature;
			if (sig == null)
				return null;
			int pos = 0;
			try { return Read(sig, ref pos); }
			catch (ClassNotFoundException) { return null; }
		}

		internal static Type ForMethod(MethodInfo method, out Type[] parameters)
		{
			parameters = null;
			string sig = method.GetCustomAttribute<SignatureAttribute>()?.Signature;
			if (sig == null)
				return null;
			int pos = 0;
			if (sig[0] == '<')
				for (int depth = 0; ; pos++)
				{
					if (sig[pos] == '<') depth++;
					else if (sig[pos] == '>' && --depth == 0) { pos++; break; }
				}
			if (sig[pos] != '(')
				return null;
			pos++;
			var list = new List<Type>();
			while (sig[pos] != ')')
				list.Add(Read(sig, ref pos));
			pos++;
			parameters = list.ToArray();
			return Read(sig, ref pos);
		}

		internal static Type ForMethodSafe(MethodInfo method, out Type[] parameters)
		{
			try { return ForMethod(method, out parameters); }
			catch (ClassNotFoundException) { parameters = null; return null; }
		}

		private static Type Read(string sig, ref int pos)
		{
			char c = sig[pos++];
			switch (c)
			{
				case 'L':
					int start = pos;
					while (sig[pos] != ';' && sig[pos] != '<')
						pos++;
					Class raw = Class.forName(sig.Substring(start, pos - start).Replace('/', '.'));
					Type result = raw;
					if (sig[pos] == '<')
					{
						pos++;
						var args = new List<Type>();
						while (sig[pos] != '>')
							args.Add(Read(sig, ref pos));
						pos++;
						result = new Parameterized(raw, args.ToArray());
					}
					pos++;
					return result;
				// Java reflection gives a TypeVariable here, but this stub gives null: a type
				// variable among a ParameterizedType's arguments shows as null, and a top-level
				// one falls back to the erased Class.
				case 'T':
					pos = sig.IndexOf(';', pos) + 1;
					return null;
				case '[':
					Type element = Read(sig, ref pos);
					// An array of a parameterized type or of a type variable gives null here,
					// where Java gives a GenericArrayType.
					return element is Class ec ? Class.forType(ec.getType().MakeArrayType()) : null;
				// Java gives a WildcardType for '*', '+' and '-', but this stub gives null.
				case '*':
					return null;
				case '+':
				case '-':
					Read(sig, ref pos);
					return null;
				default:
					return Class.forDescriptor(c.ToString());
			}
		}
	}
}
