// Stand-in for java.lang.Class over System.Type. One Class per type, so Java's == on classes holds
// (java.lang.Object and System.Object are one class, as in IKVM). Annotations are read from the
// .NET attributes that implement the annotation interface (the *Attribute classes IKVM generates).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ikvm.@internal;

namespace java.lang
{
	public sealed class Class : Object, java.lang.reflect.Type
	{
		private static readonly ConcurrentDictionary<System.Type, Class> classes = new ConcurrentDictionary<System.Type, Class>();
		private static readonly ConcurrentDictionary<string, System.Type> names = new ConcurrentDictionary<string, System.Type>();
		private static readonly ClassLoader loader = new ClassLoader();

		internal readonly System.Type type;

		private Class(System.Type type)
		{
			this.type = type;
		}

		public static Class forType(System.Type type)
		{
			if (type == null)
				return null;
			if (type == typeof(Object))
				type = typeof(object);
			else if (type == typeof(String))
				type = typeof(string);
			return classes.GetOrAdd(type, t => new Class(t));
		}

		public static implicit operator Class(System.Type type) => forType(type);

		/// <summary>The .NET type behind this class.</summary>
		public System.Type getType() => type;

		public static Class forName(string className)
		{
			System.Type t = names.GetOrAdd(className, FindType);
			if (t == null)
			{
				names.TryRemove(className, out _);
				throw new ClassNotFoundException(className);
			}
			return forType(t);
		}

		public static Class forName(string className, CallerID callerID) => forName(className);
		/// <summary>
		/// The initialize flag and the loader are ignored here. Java's three-argument forName
		/// resolves through the given loader and, when initialize is false, leaves the class
		/// uninitialized. This stub always searches exactly as forName(className) does.
		/// </summary>
		public static Class forName(string className, bool initialize, ClassLoader classLoader) => forName(className);
		public static Class forName(string className, bool initialize, ClassLoader classLoader, CallerID callerID) => forName(className);

		private static System.Type FindType(string javaName)
		{
			switch (javaName)
			{
				case "java.lang.Object": return typeof(object);
				case "java.lang.String": return typeof(string);
			}
			if (javaName.StartsWith("["))
				return forDescriptor(javaName)?.type;
			string netName = javaName.Replace('$', '+');
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type t = assembly.GetType(netName, false);
				if (t != null)
					return t;
			}
			// Like a class path: an assembly not loaded yet is looked for under the package's name
			// and its parents ("a.b.C" in assembly "a.b", then "a").
			for (int dot = netName.LastIndexOf('.'); dot > 0; dot = netName.LastIndexOf('.', dot - 1))
			{
				try
				{
					System.Type t = Assembly.Load(netName.Substring(0, dot)).GetType(netName, false);
					if (t != null)
						return t;
				}
				catch (System.IO.IOException)
				{
				}
			}
			return null;
		}

		/// <summary>A class from a JVM descriptor, such as "Ljava/lang/String;", "I" or "[B".</summary>
		internal static Class forDescriptor(string descriptor)
		{
			switch (descriptor[0])
			{
				case 'L': return forName(descriptor.Substring(1, descriptor.Length - 2).Replace('/', '.'));
				case '[': return forType(forDescriptor(descriptor.Substring(1)).type.MakeArrayType());
				case 'B': return forType(typeof(byte));
				case 'C': return forType(typeof(char));
				case 'D': return forType(typeof(double));
				case 'F': return forType(typeof(float));
				case 'I': return forType(typeof(int));
				case 'J': return forType(typeof(long));
				case 'S': return forType(typeof(short));
				case 'Z': return forType(typeof(bool));
				case 'V': return forType(typeof(void));
			}
			throw new IllegalArgumentException(descriptor);
		}

		private static string PrimitiveName(System.Type t)
		{
			if (t == typeof(int)) return "int";
			if (t == typeof(long)) return "long";
			if (t == typeof(bool)) return "boolean";
			if (t == typeof(double)) return "double";
			if (t == typeof(float)) return "float";
			if (t == typeof(short)) return "short";
			if (t == typeof(byte)) return "byte";
			if (t == typeof(char)) return "char";
			if (t == typeof(void)) return "void";
			return null;
		}

		private static string Descriptor(System.Type t)
		{
			if (t.IsArray) return "[" + Descriptor(t.GetElementType());
			if (t == typeof(int)) return "I";
			if (t == typeof(long)) return "J";
			if (t == typeof(bool)) return "Z";
			if (t == typeof(double)) return "D";
			if (t == typeof(float)) return "F";
			if (t == typeof(short)) return "S";
			if (t == typeof(byte)) return "B";
			if (t == typeof(char)) return "C";
			return "L" + forType(t).getName() + ";";
		}

		public string getName()
		{
			if (type == typeof(object)) return "java.lang.Object";
			if (type == typeof(string)) return "java.lang.String";
			if (type.IsArray) return Descriptor(type).Replace('/', '.');
			return PrimitiveName(type) ?? type.FullName.Replace('+', '$');
		}

		public string getSimpleName() => type.IsArray ? getComponentType().getSimpleName() + "[]" : PrimitiveName(type) ?? getName().Substring(getName().LastIndexOfAny(new[] { '.', '$' }) + 1);
		public string getCanonicalName() => type.IsArray ? getComponentType().getCanonicalName() + "[]" : getName().Replace('$', '.');
		public bool isInterface() => type.IsInterface;
		public bool isArray() => type.IsArray;
		public bool isPrimitive() => PrimitiveName(type) != null && !type.IsArray;
		public Class getComponentType() => type.IsArray ? forType(type.GetElementType()) : null;
		public bool isInstance(object obj) => obj != null && !isPrimitive() && type.IsInstanceOfType(obj);
		public bool isAssignableFrom(Class other) => this == other || (!isPrimitive() && !other.isPrimitive() && type.IsAssignableFrom(other.type));
		/// <summary>
		/// For an array this gives the class of System.Array, which is the array's .NET base type.
		/// Java instead gives java.lang.Object as the superclass of every array class.
		/// </summary>
		public Class getSuperclass() => type.IsInterface || type == typeof(object) || isPrimitive() ? null : forType(type.BaseType);
		/// <summary>
		/// .NET's GetInterfaces lists every interface the type implements, inherited ones included.
		/// Java's getInterfaces lists only the interfaces the class or interface declares directly.
		/// </summary>
		public Class[] getInterfaces() => type.GetInterfaces().Select(forType).ToArray();
		/// <summary>
		/// Every class, primitives included, gets the same loader here. Java returns null for
		/// primitive classes and for classes of the bootstrap loader such as java.lang.String.
		/// </summary>
		public ClassLoader getClassLoader() => loader;
		public ClassLoader getClassLoader(CallerID callerID) => loader;

		public object newInstance()
		{
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (type.IsAbstract || ctor == null)
				throw new InstantiationException(getName());
			// Any non-public parameterless constructor is refused, whoever the caller is. Java
			// checks access from the caller, so a class may, for example, newInstance itself
			// through its own private constructor.
			if (!ctor.IsPublic)
				throw new IllegalAccessException(getName());
			try
			{
				return ctor.Invoke(null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public object newInstance(CallerID callerID) => newInstance();

		public java.lang.reflect.Method[] getMethods()
		{
			IEnumerable<MethodInfo> methods = type.IsInterface
				? type.GetMethods().Concat(type.GetInterfaces().SelectMany(i => i.GetMethods()))
				: type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			return methods.Where(m => !m.IsSpecialName).Select(java.lang.reflect.Method.Of).ToArray();
		}

		public java.lang.reflect.Method[] getMethods(CallerID callerID) => getMethods();

		public java.lang.reflect.Constructor getConstructor(Class[] parameterTypes)
		{
			System.Type[] types = (parameterTypes ?? new Class[0]).Select(c => c.type).ToArray();
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, types, null);
			return ctor != null ? new java.lang.reflect.Constructor(ctor) : throw new NoSuchMethodException(getName() + ".<init>");
		}

		public java.lang.reflect.Constructor getConstructor(Class[] parameterTypes, CallerID callerID) => getConstructor(parameterTypes);

		public java.lang.reflect.Field[] getDeclaredFields()
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
				.Select(f => new java.lang.reflect.Field(f)).ToArray();
		}

		public java.lang.annotation.Annotation getAnnotation(Class annotationClass) => FindAnnotation(type, annotationClass);
		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;

		internal static java.lang.annotation.Annotation FindAnnotation(MemberInfo member, Class annotationClass)
		{
			return (java.lang.annotation.Annotation)member.GetCustomAttributes(true).FirstOrDefault(a => annotationClass.type.IsInstanceOfType(a));
		}

		public override string toString() => (type.IsInterface ? "interface " : isPrimitive() ? "" : "class ") + getName();
	}

	public class ClassLoader : Object
	{
		/// <summary>A resource of the class path: a file under the program's directory, or null.</summary>
		public static java.io.InputStream getSystemResourceAsStream(string name)
		{
			string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
			return System.IO.File.Exists(path) ? new java.io.FileInputStream(new java.io.File(path)) : null;
		}
	}
}
