/*
 * Converts values both ways between the generic shapes an XML-RPC call carries (strings, numbers,
 * booleans, dates, byte arrays, lists and maps) and the Java types a method declares.
 * createValueTranslatorForRequest reads the RpcValueTranslation annotation for the request and
 * builds a translator only when translation is switched on, with the annotation's version and, for
 * automatic file transfer, a FileTranslator. rpcValueToJavaValue and javaValueToRpcValue choose a
 * conversion from the declared type and recurse through lists, maps, arrays and annotated value
 * objects, so nested data is converted element by element. The version picks which value-object
 * fields take part, and the FileTranslator maps File and RpcFile values to file ids and back.
 * isFileTranslationRequiredForType walks the same type structure, without values, to tell whether
 * any file would need translating.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.xmlrpc;
using ikvm.@internal;
using java.io;
using java.lang;
using java.lang.reflect;
using java.text;
using java.util;
using org.apache.commons.lang;

namespace de.cyteren.com.rpc.common.valuetranslation
{
	public class ValueTranslator : Object
	{
		/// <summary>
		/// Declared types whose values pass unchanged on the Automatic path. The static constructor
		/// fills it with void, String, Integer, Boolean and Double (boxed and primitive), Date and
		/// byte[]. Long is not in the set, so a Long is sent as text.
		/// </summary>
		private static Set classesRequiringNoTranslationOnAutomatic;

		/// <summary>
		/// The Class of byte[], taken from an empty array. It is used wherever the code must
		/// compare against, or test for, a byte array type.
		/// </summary>
		private static Class byteArrayClass = Object.instancehelper_getClass(new byte[0]);

		/// <summary>
		/// Passed to the ValueField lookups, so a value object reads and writes only the fields
		/// found for this version. It is zero when the parameterless constructor is used.
		/// </summary>
		private int version;

		/// <summary>
		/// Stays null unless the call uses automatic file transfer. While it is null, every File or
		/// RpcFile conversion throws IllegalArgumentException.
		/// </summary>
		private FileTranslator fileTranslator;

		/// <summary>
		/// Returns null when the annotation is missing or its value() is false, so callers must
		/// treat null as "no translation for this call". When automaticFileTransfer() is set, a
		/// non-null FileTranslator is required; otherwise the one passed in is dropped.
		/// </summary>
		public static ValueTranslator createValueTranslatorForRequest(RpcRequest request, FileTranslator fileTranslator)
		{
			// Looks up the RpcValueTranslation annotation using both the request's interface and
			// its method.
			RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcValueTranslation>.Value, request.getRpcInterface(), request.getRpcMethod());
			ValueTranslator result;
			if (rpcValueTranslation != null && rpcValueTranslation.value())
			{
				if (rpcValueTranslation.automaticFileTransfer())
				{
					Validate.notNull(fileTranslator, "A FileTranslator must be given for an RPC call with automatic file transfer.");
				}
				else
				{
					// Dropping the translator means setFileTranslator below stores null. Any File
					// or RpcFile value in this call then throws in javaRpcFileToRpcString or
					// objectToJavaRpcFile.
					fileTranslator = null;
				}
				ValueTranslator translator = new ValueTranslator(rpcValueTranslation.version());
				translator.setFileTranslator(fileTranslator);
				result = translator;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Converts an incoming XML-RPC value to javaValueType. Simple targets are matched first by
		/// exact equality, boxed and primitive alike. Then come List and Map, enums, value objects
		/// and arrays, and last any value that is already an instance of the target class. Example:
		/// "42" with target int.class reaches objectToJavaInteger and returns Integer 42, and the
		/// same "42" with target Number also gives Integer 42, through objectToJavaNumber.
		/// </summary>
		public virtual object rpcValueToJavaValue(object rpcValue, Type javaValueType)
		{
			Validate.notNull(javaValueType, "No Java target type has been given for this translation.");
			object result;
			// A void target yields null whatever the value. A null value yields null for every
			// other target, primitive types included.
			if (Object.instancehelper_equals(Void.TYPE, javaValueType))
			{
				result = null;
			}
			else if (rpcValue == null)
			{
				result = null;
			}
			else if (Object.instancehelper_equals(ClassLiteral<string>.Value, javaValueType))
			{
				result = this.objectToJavaString(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Integer>.Value, javaValueType) || Object.instancehelper_equals(Integer.TYPE, javaValueType))
			{
				result = ValueTranslator.objectToJavaInteger(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Boolean>.Value, javaValueType) || Object.instancehelper_equals(Boolean.TYPE, javaValueType))
			{
				result = ValueTranslator.objectToJavaBoolean(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Double>.Value, javaValueType) || Object.instancehelper_equals(Double.TYPE, javaValueType))
			{
				result = ValueTranslator.objectToJavaDouble(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Date>.Value, javaValueType))
			{
				result = ValueTranslator.objectToJavaDate(rpcValue);
			}
			else if (Object.instancehelper_equals(ValueTranslator.byteArrayClass, javaValueType))
			{
				result = ValueTranslator.objectToJavaByteArray(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Long>.Value, javaValueType) || Object.instancehelper_equals(Long.TYPE, javaValueType))
			{
				result = ValueTranslator.objectToJavaLong(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<File>.Value, javaValueType))
			{
				result = this.objectToJavaFile(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<RpcFile>.Value, javaValueType))
			{
				result = this.objectToJavaRpcFile(rpcValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<Number>.Value, javaValueType))
			{
				result = ValueTranslator.objectToJavaNumber(rpcValue);
			}
			else
			{
				// A generic declaration such as List<String> is split in two: the raw type is used
				// for the comparisons below, and the ParameterizedType supplies the element, key
				// and value types.
				ParameterizedType parameterizedType = null;
				if (javaValueType is ParameterizedType)
				{
					parameterizedType = (ParameterizedType)javaValueType;
					javaValueType = parameterizedType.getRawType();
				}
				// The List branch needs both a List target and an actual List value. A raw List
				// declaration returns the value unchanged because there is no element type to
				// convert to. A non-List value falls through to the checks below.
				if (Object.instancehelper_equals(ClassLiteral<List>.Value, javaValueType) && rpcValue is List)
				{
					if (parameterizedType != null)
					{
						result = this.rpcListToJavaList((List)rpcValue, ValueTranslator.getListValueTypeParameter(parameterizedType));
					}
					else
					{
						result = rpcValue;
					}
				}
				else if (Object.instancehelper_equals(ClassLiteral<Map>.Value, javaValueType) && rpcValue is Map)
				{
					if (parameterizedType != null)
					{
						result = this.rpcMapToJavaMap((Map)rpcValue, ValueTranslator.getMapKeyTypeParameter(parameterizedType), ValueTranslator.getMapValueTypeParameter(parameterizedType));
					}
					else
					{
						result = rpcValue;
					}
				}
				else
				{
					// Only a plain Class gets further. A type variable or wildcard leaves this
					// null and ends in the exception. A parameterized type other than List or Map,
					// such as Set<String>, arrives here as its raw class and is returned unchanged
					// if the value is already an instance of it.
					Class javaValueClass = null;
					if (javaValueType is Class)
					{
						javaValueClass = (Class)javaValueType;
					}
					if (javaValueClass != null && ClassLiteral<Enum>.Value.isAssignableFrom(javaValueClass))
					{
						result = ValueTranslator.rpcValueToJavaEnum(rpcValue, javaValueClass);
					}
					else if (javaValueClass != null && ValueTranslator.isRpcValueObject(javaValueClass) && rpcValue is Map)
					{
						// A value object is rebuilt from a map keyed by RPC field names. An empty
						// map becomes null; see rpcMapToJavaObject.
						result = this.rpcMapToJavaObject((Map)rpcValue, javaValueClass);
					}
					else if (javaValueClass != null && javaValueClass.isArray() && rpcValue is List)
					{
						// Every list element is converted with the array's component type as its
						// target.
						result = this.rpcListToJavaArray((List)rpcValue, javaValueClass.getComponentType());
					}
					else if (javaValueClass != null && javaValueClass.isInstance(rpcValue))
					{
						result = rpcValue;
					}
					else
					{
						throw new IllegalArgumentException(new StringBuilder().append("The value translation of RPC type ").append(Object.instancehelper_getClass(rpcValue).getName()).append(" to Java type ").append(javaValueType).append(" is not supported.").toString());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Uses RpcValueType.Automatic, where the wire form is chosen from the Java type alone.
		/// </summary>
		public virtual object javaValueToRpcValue(object javaValue, Type javaValueType)
		{
			return this.javaValueToRpcValue(javaValue, javaValueType, RpcValueType.Automatic);
		}

		/// <summary>
		/// No FileTranslator is set here; file values fail until setFileTranslator supplies one.
		/// </summary>
		public ValueTranslator(int version)
		{
			this.version = version;
		}

		public virtual void setFileTranslator(FileTranslator fileTranslator)
		{
			this.fileTranslator = fileTranslator;
		}

		/// <summary>
		/// Converts an outgoing Java value to its XML-RPC form. rpcValueType forces a wire form,
		/// while Automatic derives the form from the Java type. The forced forms reuse the
		/// objectToJava* converters: with wire type Integer, both Long 7 and "7" give Integer 7.
		/// </summary>
		public virtual object javaValueToRpcValue(object javaValue, Type javaValueType, RpcValueType rpcValueType)
		{
			Validate.notNull(rpcValueType, "No Rpc target type has been given for this translation.");
			Validate.notNull(javaValueType, "No Java source type has been given for this translation.");
			ParameterizedType parameterizedType = null;
			if (javaValueType is ParameterizedType)
			{
				parameterizedType = (ParameterizedType)javaValueType;
				javaValueType = parameterizedType.getRawType();
			}
			Class javaValueClass = null;
			if (javaValueType is Class)
			{
				javaValueClass = (Class)javaValueType;
				// Rejects a value that is not an instance of the advertised class, so a mismatched
				// declaration fails before any conversion. Primitive classes are exempt because a
				// boxed Integer is never an instance of int.class. A null value always passes.
				if (javaValue != null && !javaValueClass.isInstance(javaValue) && !javaValueClass.isPrimitive())
				{
					throw new IllegalArgumentException(new StringBuilder().append("Given object of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" does not match the advertised type ").append(javaValueClass.getName()).toString());
				}
			}
			// Without a plain Class, for example for a type variable, no branch applies and the
			// exception below is thrown. The same happens for any RpcValueType not listed here.
			if (javaValueClass != null)
			{
				if (rpcValueType == RpcValueType.Automatic)
				{
					return this.javaValueToRpcAutomatic(javaValue, javaValueType, parameterizedType, javaValueClass);
				}
				if (rpcValueType == RpcValueType.String)
				{
					return this.javaValueToRpcString(javaValue, javaValueClass);
				}
				if (rpcValueType == RpcValueType.Integer)
				{
					return ValueTranslator.objectToJavaInteger(javaValue);
				}
				if (rpcValueType == RpcValueType.Boolean)
				{
					return ValueTranslator.objectToJavaBoolean(javaValue);
				}
				if (rpcValueType == RpcValueType.Double)
				{
					return ValueTranslator.objectToJavaDouble(javaValue);
				}
				if (rpcValueType == RpcValueType.DateTime)
				{
					return ValueTranslator.objectToJavaDate(javaValue);
				}
				if (rpcValueType == RpcValueType.Base64)
				{
					return ValueTranslator.objectToJavaByteArray(javaValue);
				}
				if (rpcValueType == RpcValueType.Struct)
				{
					return this.javaValueToRpcMap(javaValue, parameterizedType, javaValueClass);
				}
				if (rpcValueType == RpcValueType.Array)
				{
					return this.javaValueToRpcList(javaValue, parameterizedType, javaValueClass);
				}
			}
			throw new IllegalArgumentException(new StringBuilder().append("The value translation to RPC type ").append(rpcValueType.name()).append(" of java type ").append(javaValueType).append(" is not supported.").toString());
		}

		/// <summary>
		/// Picks the wire form from the Java type, in this order: the pass-through set by exact
		/// type, then Long as text, then Map, List and array, enum, File, RpcFile and value
		/// objects. If nothing matches but the runtime class is a subclass of the declared one, it
		/// retries with the runtime class. Example: declared Object holding a java.util.Date
		/// matches nothing, the runtime class Date is assignable to Object, and the retry finds
		/// Date in the pass-through set and returns it unchanged.
		/// </summary>
		private object javaValueToRpcAutomatic(object javaValue, Type javaValueType, ParameterizedType parameterizedJavaValueType, Class javaValueClass)
		{
			object result;
			if (ValueTranslator.requiresNoTranslationOnAutomataic(javaValueType))
			{
				result = javaValue;
			}
			else if (Object.instancehelper_equals(ClassLiteral<Long>.Value, javaValueType) || Object.instancehelper_equals(Long.TYPE, javaValueType))
			{
				// A Long leaves as its decimal text, so 5000000000L becomes "5000000000".
				// objectToJavaLong parses that text back on the receiving side.
				result = this.objectToJavaString(javaValue);
			}
			else if (ClassLiteral<Map>.Value.isAssignableFrom(javaValueClass))
			{
				// A raw Map or List declaration throws here, because getMapValueTypeParameter and
				// getListValueTypeParameter require a ParameterizedType.
				result = this.javaMapToRpcMap((Map)javaValue, ValueTranslator.getMapValueTypeParameter(parameterizedJavaValueType));
			}
			else if (ClassLiteral<List>.Value.isAssignableFrom(javaValueClass))
			{
				result = this.javaListToRpcList((List)javaValue, ValueTranslator.getListValueTypeParameter(parameterizedJavaValueType));
			}
			else if (javaValueClass.isArray())
			{
				result = this.javaArrayToRpcList((object[])javaValue, javaValueClass.getComponentType());
			}
			else if (ClassLiteral<Enum>.Value.isAssignableFrom(javaValueClass))
			{
				// An enum goes out as its constant name. A null enum becomes the empty string,
				// which rpcValueToJavaEnum reads back as null.
				result = ValueTranslator.javaEnumToRpcString((Enum)javaValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<File>.Value, javaValueClass))
			{
				// The File is wrapped in an RpcFile and passed to the FileTranslator. The file id
				// it returns is sent in place of the file.
				result = this.javaFileToRpcString((File)javaValue);
			}
			else if (Object.instancehelper_equals(ClassLiteral<RpcFile>.Value, javaValueClass))
			{
				result = this.javaRpcFileToRpcString((RpcFile)javaValue);
			}
			else if (ValueTranslator.isRpcValueObject(javaValueClass))
			{
				result = this.javaObjectToRpcMap(javaValue, javaValueClass);
			}
			else
			{
				if (javaValue != null)
				{
					Class actualClass = Object.instancehelper_getClass(javaValue);
					// The retry needs a strict subclass, because retrying with the same class
					// would recurse without end.
					if (actualClass != javaValueClass && javaValueClass.isAssignableFrom(actualClass))
					{
						result = this.javaValueToRpcAutomatic(javaValue, actualClass, parameterizedJavaValueType, actualClass);
						return result;
					}
				}
				throw new IllegalArgumentException(new StringBuilder().append("The value translation to RPC type Automatic of java type ").append(javaValueType).append(" is not supported.").toString());
			}
			return result;
		}

		/// <summary>
		/// For the String wire form, enums go by name, dates are serialized and anything else uses
		/// toString. A null value gives null, except for enum types, where it gives the empty
		/// string.
		/// </summary>
		private string javaValueToRpcString(object javaValue, Class javaValueClass)
		{
			string result;
			if (ClassLiteral<Enum>.Value.isAssignableFrom(javaValueClass))
			{
				result = ValueTranslator.javaEnumToRpcString((Enum)javaValue);
			}
			else
			{
				result = this.objectToJavaString(javaValue);
			}
			return result;
		}

		/// <summary>
		/// Used in both directions. An Integer passes through. Other numbers are narrowed with
		/// intValue, so 3.9 becomes 3. Strings are parsed and throw NumberFormatException when they
		/// are not a valid int. Null stays null.
		/// </summary>
		private static Integer objectToJavaInteger(object javaValue)
		{
			Integer result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Integer)
			{
				result = (Integer)javaValue;
			}
			else if (javaValue is Number)
			{
				result = Integer.valueOf(((Number)javaValue).intValue());
			}
			else if (javaValue is string)
			{
				result = Integer.valueOf(Integer.parseInt((string)javaValue));
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Integer.").toString());
			}
			return result;
		}

		/// <summary>
		/// Any non-empty string other than "false", ignoring case, counts as true, so "no" and "0"
		/// both give true, and an empty string gives false. A number is true unless it is exactly
		/// zero: 0.0 is false and 0.5 is true.
		/// </summary>
		private static Boolean objectToJavaBoolean(object javaValue)
		{
			Boolean result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Boolean)
			{
				result = (Boolean)javaValue;
			}
			else if (javaValue is string)
			{
				string text = (string)javaValue;
				if (StringUtils.isEmpty(text))
				{
					result = Boolean.valueOf(false);
				}
				else
				{
					result = Boolean.valueOf(!String.instancehelper_equalsIgnoreCase("false", text));
				}
			}
			else if (javaValue is Number)
			{
				result = Boolean.valueOf(((Number)javaValue).doubleValue() != 0.0);
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Boolean.").toString());
			}
			return result;
		}

		/// <summary>
		/// Numbers are widened with doubleValue. Strings are parsed with parseDouble, which throws
		/// NumberFormatException on invalid text.
		/// </summary>
		private static Double objectToJavaDouble(object javaValue)
		{
			Double result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Double)
			{
				result = (Double)javaValue;
			}
			else if (javaValue is Number)
			{
				result = Double.valueOf(((Number)javaValue).doubleValue());
			}
			else if (javaValue is string)
			{
				result = Double.valueOf(Double.parseDouble((string)javaValue));
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Double.").toString());
			}
			return result;
		}

		/// <summary>
		/// Strings are parsed by XmlRpcObjectParser.parseDate. Its ParseException is caught and
		/// replaced by a NumberFormatException that names the text.
		/// </summary>
		private static Date objectToJavaDate(object javaValue)
		{
			Date result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Date)
			{
				result = (Date)javaValue;
			}
			else if (javaValue is string)
			{
				try
				{
					result = XmlRpcObjectParser.parseDate((string)javaValue);
					return result;
				}
				catch (ParseException)
				{
				}
				throw new NumberFormatException(new StringBuilder().append("Failed to parse value ").append(Object.instancehelper_toString(javaValue)).append(" to Date.").toString());
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Date.").toString());
			}
			return result;
		}

		/// <summary>
		/// Only a real byte[] is accepted. No decoding of strings happens here.
		/// </summary>
		private static byte[] objectToJavaByteArray(object javaValue)
		{
			byte[] result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (ValueTranslator.byteArrayClass.isInstance(javaValue))
			{
				result = (byte[])javaValue;
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to byte[].").toString());
			}
			return result;
		}

		/// <summary>
		/// The Struct wire form accepts a Map, which needs a parameterized declaration for its
		/// value type, or an annotated value object. Any other class throws.
		/// </summary>
		private Map javaValueToRpcMap(object javaValue, ParameterizedType parameterizedJavaValueType, Class javaValueClass)
		{
			Map result;
			if (ClassLiteral<Map>.Value.isAssignableFrom(javaValueClass))
			{
				result = this.javaMapToRpcMap((Map)javaValue, ValueTranslator.getMapValueTypeParameter(parameterizedJavaValueType));
			}
			else if (ValueTranslator.isRpcValueObject(javaValueClass))
			{
				result = this.javaObjectToRpcMap(javaValue, javaValueClass);
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("The value translation to RPC type Struct of java type ").append(javaValueClass).append(" is not supported.").toString());
			}
			return result;
		}

		/// <summary>
		/// The Array wire form accepts a List, which needs a parameterized declaration for its
		/// element type, or an array. Any other class throws.
		/// </summary>
		private List javaValueToRpcList(object javaValue, ParameterizedType parameterizedJavaValueType, Class javaValueClass)
		{
			List result;
			if (ClassLiteral<List>.Value.isAssignableFrom(javaValueClass))
			{
				result = this.javaListToRpcList((List)javaValue, ValueTranslator.getListValueTypeParameter(parameterizedJavaValueType));
			}
			else if (javaValueClass.isArray())
			{
				result = this.javaArrayToRpcList((object[])javaValue, javaValueClass.getComponentType());
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("The value translation to RPC type Array of java type ").append(javaValueClass).append(" is not supported.").toString());
			}
			return result;
		}

		private static string javaEnumToRpcString(Enum javaValue)
		{
			string result;
			if (javaValue != null)
			{
				result = javaValue.name();
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Date is checked first so that dates go out in the serializer's date form rather than
		/// Date.toString.
		/// </summary>
		private string objectToJavaString(object javaValue)
		{
			string result;
			if (javaValue is Date)
			{
				result = XmlRpcObjectSerializer.serializeDate((Date)javaValue);
			}
			else
			{
				if (javaValue != null)
				{
					result = Object.instancehelper_toString(javaValue);
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		/// <summary>
		/// The declared type must equal one of the set's entries exactly. Subclasses and
		/// parameterized types do not match.
		/// </summary>
		private static bool requiresNoTranslationOnAutomataic(Type javaValueType)
		{
			return ValueTranslator.classesRequiringNoTranslationOnAutomatic.contains(javaValueType);
		}

		/// <summary>
		/// Index 1 is the value type V of Map&lt;K,V&gt;. A null argument makes Validate throw
		/// IllegalArgumentException.
		/// </summary>
		private static Type getMapValueTypeParameter(ParameterizedType parameterizedJavaValueType)
		{
			Validate.notNull(parameterizedJavaValueType, "The value translation only supports parameterized map types.");
			return ValueTranslator.getTypeParameter(parameterizedJavaValueType, 1);
		}

		/// <summary>
		/// Keys become their toString text and values are converted with the declared value type.
		/// Keys whose text is equal collapse into one entry, and the later one in iteration order
		/// wins. A null map gives an empty map, not null.
		/// </summary>
		private Map javaMapToRpcMap(Map javaMap, Type javaValueType)
		{
			HashMap hashMap = new HashMap();
			if (javaMap != null)
			{
				Iterator iterator = javaMap.entrySet().iterator();
				while (iterator.hasNext())
				{
					Map.Entry entry = (Map.Entry)iterator.next();
					hashMap.put(Object.instancehelper_toString(entry.getKey()), this.javaValueToRpcValue(entry.getValue(), javaValueType));
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Index 0 is the element type E of List&lt;E&gt;. A null argument makes Validate throw.
		/// </summary>
		private static Type getListValueTypeParameter(ParameterizedType parameterizedJavaValueType)
		{
			Validate.notNull(parameterizedJavaValueType, "The value translation only supports parameterized list types.");
			return ValueTranslator.getTypeParameter(parameterizedJavaValueType, 0);
		}

		/// <summary>
		/// Order is kept, and each element is converted with the declared element type. A null list
		/// gives an empty list.
		/// </summary>
		private List javaListToRpcList(List javaList, Type javaValueType)
		{
			LinkedList linkedList = new LinkedList();
			if (javaList != null)
			{
				Iterator iterator = javaList.iterator();
				while (iterator.hasNext())
				{
					object javaValue = iterator.next();
					linkedList.add(this.javaValueToRpcValue(javaValue, javaValueType));
				}
			}
			return linkedList;
		}

		/// <summary>
		/// Order is kept, and each element is converted with the array's component type. A null
		/// array gives an empty list.
		/// </summary>
		private List javaArrayToRpcList(object[] javaValue, Type javaValueType)
		{
			LinkedList linkedList = new LinkedList();
			if (javaValue != null)
			{
				object[] array = javaValue;
				int i = array.Length;
				int j = 0;
				while (j < i)
				{
					object element = array[j];
					linkedList.add(this.javaValueToRpcValue(element, javaValueType));
					j++;
				}
			}
			return linkedList;
		}

		/// <summary>
		/// A null File is still handed to the translator, as a null RpcFile, so the FileTranslator
		/// decides what a missing file becomes.
		/// </summary>
		private string javaFileToRpcString(File javaValue)
		{
			string result;
			if (javaValue == null)
			{
				result = this.javaRpcFileToRpcString(null);
			}
			else
			{
				result = this.javaRpcFileToRpcString(new RpcFile(javaValue));
			}
			return result;
		}

		/// <summary>
		/// Throws when no FileTranslator was set, which is the case when the call's annotation does
		/// not enable automatic file transfer.
		/// </summary>
		private string javaRpcFileToRpcString(RpcFile javaValue)
		{
			string result;
			if (this.fileTranslator != null)
			{
				result = this.fileTranslator.translateFileToFileId(javaValue);
			}
			else
			{
				throw new IllegalArgumentException("Automatic file transfer is not enabled for this RPC call. Are you missing an RpcFileTransfer annotation.");
			}
			return result;
		}

		/// <summary>
		/// A class counts as a value object only when isAnnotationPresent reports RpcValueObject on
		/// it.
		/// </summary>
		private static bool isRpcValueObject(Class javaValueClass)
		{
			return javaValueClass.isAnnotationPresent(ClassLiteral<RpcValueObject>.Value);
		}

		/// <summary>
		/// Each field found for this version is read, converted with its own generic type and its
		/// declared RPC type, and stored under its RPC name. A null object gives an empty map.
		/// </summary>
		private Map javaObjectToRpcMap(object javaValue, Class javaValueClass)
		{
			HashMap hashMap = new HashMap();
			if (javaValue != null)
			{
				List list = ValueField.findRpcValueFieldsForVersion(javaValueClass, this.version, false);
				Iterator iterator = list.iterator();
				while (iterator.hasNext())
				{
					ValueField valueField = (ValueField)iterator.next();
					object fieldValue = valueField.getValueOfInstance(javaValue);
					object value = this.javaValueToRpcValue(fieldValue, valueField.getGenericType(), valueField.getRpcType());
					// XML-RPC has no null: a null field is left out, and the reading side keeps
					// the constructor's value for it.
					if (value != null)
					{
						hashMap.put(valueField.getRpcName(), value);
					}
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Any Number is narrowed with longValue, so 2.7 becomes 2. Strings are parsed with
		/// parseLong, so "5000000000" gives 5000000000L.
		/// </summary>
		private static Long objectToJavaLong(object javaValue)
		{
			Long result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Number)
			{
				result = Long.valueOf(((Number)javaValue).longValue());
			}
			else if (javaValue is string)
			{
				result = Long.valueOf(Long.parseLong((string)javaValue));
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Long.").toString());
			}
			return result;
		}

		/// <summary>
		/// Resolves through objectToJavaRpcFile and unwraps the File, so it has the same rules: a
		/// null value gives null, a string id is resolved, and anything else throws.
		/// </summary>
		private File objectToJavaFile(object javaValue)
		{
			RpcFile rpcFile = this.objectToJavaRpcFile(javaValue);
			File result;
			if (rpcFile == null)
			{
				result = null;
			}
			else
			{
				result = rpcFile.getFile();
			}
			return result;
		}

		/// <summary>
		/// A file arrives as a string id, which the FileTranslator resolves to an RpcFile. Any
		/// non-string value throws.
		/// </summary>
		private RpcFile objectToJavaRpcFile(object javaValue)
		{
			RpcFile result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is string)
			{
				if (this.fileTranslator != null)
				{
					result = this.fileTranslator.translateFileIdToFile((string)javaValue);
				}
				else
				{
					throw new IllegalArgumentException("Automatic file transfer is not enabled for this RPC call. Are you missing an RpcFileTransfer annotation.");
				}
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to File.").toString());
			}
			return result;
		}

		/// <summary>
		/// A string is tried as int, then long, then double, so "12" gives Integer, "5000000000"
		/// gives Long and "1.5" gives Double. Text that none of them accepts, and any non-string,
		/// non-number value, ends in IllegalArgumentException.
		/// </summary>
		private static Number objectToJavaNumber(object javaValue)
		{
			Number result;
			if (javaValue == null)
			{
				result = null;
			}
			else if (javaValue is Number)
			{
				result = (Number)javaValue;
			}
			else
			{
				if (javaValue is string)
				{
					try
					{
						result = Integer.valueOf(Integer.parseInt((string)javaValue));
						return result;
					}
					catch (NumberFormatException)
					{
					}
					try
					{
						result = Long.valueOf(Long.parseLong((string)javaValue));
						return result;
					}
					catch (NumberFormatException)
					{
					}
					try
					{
						result = Double.valueOf(Double.parseDouble((string)javaValue));
						return result;
					}
					catch (NumberFormatException)
					{
					}
				}
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(javaValue).getName()).append(" to Integer.").toString());
			}
			return result;
		}

		/// <summary>
		/// The ArrayList is sized to the input, and order is kept. The public overload rejects a
		/// null list, and rpcValueToJavaValue calls this only after an instanceof List check.
		/// </summary>
		private List rpcListToJavaList(List rpcList, Type javaValueType)
		{
			ArrayList arrayList = new ArrayList(rpcList.size());
			Iterator iterator = rpcList.iterator();
			while (iterator.hasNext())
			{
				object rpcValue = iterator.next();
				arrayList.add(this.rpcValueToJavaValue(rpcValue, javaValueType));
			}
			return arrayList;
		}

		private static Type getMapKeyTypeParameter(ParameterizedType parameterizedJavaValueType)
		{
			Validate.notNull(parameterizedJavaValueType, "The value translation only supports parameterized map types.");
			return ValueTranslator.getTypeParameter(parameterizedJavaValueType, 0);
		}

		/// <summary>
		/// Keys and values are both converted with their declared types. Keys that become equal
		/// after conversion collapse, and the later entry wins. An entry whose value is null keeps
		/// a null value.
		/// </summary>
		private Map rpcMapToJavaMap(Map rpcMap, Type javaMapKeyType, Type javaMapValueType)
		{
			HashMap hashMap = new HashMap();
			Iterator iterator = rpcMap.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				object key = this.rpcValueToJavaValue(entry.getKey(), javaMapKeyType);
				object value = this.rpcValueToJavaValue(entry.getValue(), javaMapValueType);
				hashMap.put(key, value);
			}
			return hashMap;
		}

		/// <summary>
		/// An empty string means null, matching what javaEnumToRpcString sends for a null enum. Any
		/// other string must match a constant name exactly, or Enum.valueOf throws
		/// IllegalArgumentException.
		/// </summary>
		private static Enum rpcValueToJavaEnum(object rpcValue, Class enumClass)
		{
			Enum result;
			if (rpcValue == null)
			{
				result = null;
			}
			else if (rpcValue is string)
			{
				if (String.instancehelper_equals("", rpcValue))
				{
					result = null;
				}
				else
				{
					Class enumType = enumClass;
					result = Enum.valueOf(enumType, (string)rpcValue);
				}
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder().append("Cannot convert value of type ").append(Object.instancehelper_getClass(rpcValue).getName()).append(" to enum type ").append(enumClass.getName()).append(".").toString());
			}
			return result;
		}

		/// <summary>
		/// An empty map gives null, mirroring javaObjectToRpcMap, which turns a null object into an
		/// empty map. Otherwise a new instance is made with the no-argument constructor. Each field
		/// for this version that is present in the map is converted and set. Map entries that match
		/// no field are ignored.
		/// </summary>
		private object rpcMapToJavaObject(Map rpcMap, Class javaValueClass)
		{
			object result;
			if (rpcMap.isEmpty())
			{
				result = null;
			}
			else
			{
				object obj;
				try
				{
					obj = javaValueClass.newInstance();
				}
				catch (Exception)
				{
					// Every failure of newInstance, such as a missing or non-public constructor or
					// one that throws, is reported with this one message.
					throw new IllegalArgumentException(new StringBuilder().append("The type ").append(javaValueClass.getName()).append(" must have a public constructor without parameters to be used in value translation.").toString());
				}
				List list = ValueField.findRpcValueFieldsForVersion(javaValueClass, this.version, true);
				Iterator iterator = list.iterator();
				while (iterator.hasNext())
				{
					ValueField valueField = (ValueField)iterator.next();
					object value = rpcMap.get(valueField.getRpcName());
					if (value != null)
					{
						// Conversion itself can produce null, for example an empty string for an
						// enum field or an empty map for a value object, so the result is checked
						// again before it is set.
						value = this.rpcValueToJavaValue(value, valueField.getGenericType());
					}
					if (value != null)
					{
						valueField.setValueOfInstance(obj, value);
					}
				}
				result = obj;
			}
			return result;
		}

		private object[] rpcListToJavaArray(List rpcList, Class javaValueType)
		{
			// Array.newInstance makes an array of the component type, so a String target gives a
			// real String[] rather than an Object[].
			object[] array = (object[])Array.newInstance(javaValueType, rpcList.size());
			int index = 0;
			Iterator iterator = rpcList.iterator();
			while (iterator.hasNext())
			{
				object rpcValue = iterator.next();
				array[index] = this.rpcValueToJavaValue(rpcValue, javaValueType);
				index++;
			}
			return array;
		}

		/// <summary>
		/// The cast to Type selects the main overload instead of calling this method again.
		/// </summary>
		public virtual object rpcValueToJavaValue(object rpcValue, Class javaValueType)
		{
			return this.rpcValueToJavaValue(rpcValue, (Type)javaValueType);
		}

		/// <summary>
		/// No bounds check: the caller's index (0 or 1) must exist among the type arguments.
		/// </summary>
		private static Type getTypeParameter(ParameterizedType parameterizedJavaValueType, int index)
		{
			return parameterizedJavaValueType.getActualTypeArguments()[index];
		}

		private static bool isTranslatableFileType(Class clzz)
		{
			return Object.instancehelper_equals(ClassLiteral<File>.Value, clzz) || Object.instancehelper_equals(ClassLiteral<RpcFile>.Value, clzz);
		}

		/// <summary>
		/// Starts each query with a fresh set of visited value-object classes.
		/// </summary>
		public static bool isFileTranslationRequiredForType(Type type, int version)
		{
			return ValueTranslator.isFileTranslationRequiredForType(type, version, new HashSet());
		}

		/// <summary>
		/// File or RpcFile gives true. Map, List and array recurse into the value, element or
		/// component type, and a raw Map or List makes Validate throw. A value object is walked
		/// through its fields for the version, and the first true result ends the walk.
		/// visitedTypes admits each value-object class once, so self-referencing classes end the
		/// recursion; a revisited class gives false there, because its fields are already being
		/// checked by the first visit.
		/// </summary>
		private static bool isFileTranslationRequiredForType(Type type, int version, Set visitedTypes)
		{
			ParameterizedType parameterizedType = null;
			if (type is ParameterizedType)
			{
				parameterizedType = (ParameterizedType)type;
				type = parameterizedType.getRawType();
			}
			Class typeClass = null;
			if (type is Class)
			{
				typeClass = (Class)type;
			}
			bool result;
			if (typeClass != null)
			{
				if (ValueTranslator.isTranslatableFileType(typeClass))
				{
					result = true;
				}
				else
				{
					if (ClassLiteral<Map>.Value.isAssignableFrom(typeClass))
					{
						result = ValueTranslator.isFileTranslationRequiredForType(ValueTranslator.getMapValueTypeParameter(parameterizedType), version, visitedTypes);
					}
					else
					{
						if (ClassLiteral<List>.Value.isAssignableFrom(typeClass))
						{
							result = ValueTranslator.isFileTranslationRequiredForType(ValueTranslator.getListValueTypeParameter(parameterizedType), version, visitedTypes);
						}
						else
						{
							if (typeClass.isArray())
							{
								result = ValueTranslator.isFileTranslationRequiredForType(typeClass.getComponentType(), version, visitedTypes);
							}
							else
							{
								if (ValueTranslator.isRpcValueObject(typeClass) && visitedTypes.add(typeClass))
								{
									Iterator iterator = ValueField.findRpcValueFieldsForVersion(typeClass, version, true).iterator();
									while (iterator.hasNext())
									{
										ValueField valueField = (ValueField)iterator.next();
										if (ValueTranslator.isFileTranslationRequiredForType(valueField.getGenericType(), version, visitedTypes))
										{
											result = true;
											return result;
										}
									}
								}
								result = false;
							}
						}
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Version 0 and no FileTranslator.
		/// </summary>
		public ValueTranslator()
		{
			this.version = 0;
		}

		/// <summary>
		/// Rejects a null value type up front; a null map still gives an empty map.
		/// </summary>
		public virtual Map javaMapToRpcMap(Map javaMap, Class javaMapValueType)
		{
			Validate.notNull(javaMapValueType, "No Java map value type has been given for this translation.");
			return this.javaMapToRpcMap(javaMap, (Type)javaMapValueType);
		}

		/// <summary>
		/// Rejects a null element type up front; a null list still gives an empty list.
		/// </summary>
		public virtual List javaListToRpcList(List javaList, Class javaListElementType)
		{
			Validate.notNull(javaListElementType, "No Java element type has been given for this translation.");
			return this.javaListToRpcList(javaList, (Type)javaListElementType);
		}

		/// <summary>
		/// Rejects a null map and null key or value types before converting.
		/// </summary>
		public virtual Map rpcMapToJavaMap(Map rpcMap, Class javaMapKeyType, Class javaMapValueType)
		{
			Validate.notNull(javaMapValueType, "No Java map value type has been given for this translation.");
			Validate.notNull(javaMapKeyType, "No Java map key type has been given for this translation.");
			Validate.notNull(rpcMap, "No Java map has been given for this translation.");
			return this.rpcMapToJavaMap(rpcMap, (Type)javaMapKeyType, (Type)javaMapValueType);
		}

		/// <summary>
		/// Rejects a null list and a null element type before converting.
		/// </summary>
		public virtual List rpcListToJavaList(List rpcList, Class javaListElementType)
		{
			Validate.notNull(javaListElementType, "No Java element type has been given for this translation.");
			Validate.notNull(rpcList, "No Rpc list has been given for this translation.");
			return this.rpcListToJavaList(rpcList, (Type)javaListElementType);
		}

		public virtual FileTranslator getFileTranslator()
		{
			return this.fileTranslator;
		}

		/// <summary>
		/// Static field initializers run before this body, so byteArrayClass is already set when it
		/// is added to the set.
		/// </summary>
		static ValueTranslator()
		{
			HashSet hashSet = new HashSet();
			hashSet.add(Void.TYPE);
			hashSet.add(ClassLiteral<string>.Value);
			hashSet.add(ClassLiteral<Integer>.Value);
			hashSet.add(Integer.TYPE);
			hashSet.add(ClassLiteral<Boolean>.Value);
			hashSet.add(Boolean.TYPE);
			hashSet.add(ClassLiteral<Double>.Value);
			hashSet.add(Double.TYPE);
			hashSet.add(ClassLiteral<Date>.Value);
			hashSet.add(ValueTranslator.byteArrayClass);
			ValueTranslator.classesRequiringNoTranslationOnAutomatic = hashSet;
		}
	}
}
