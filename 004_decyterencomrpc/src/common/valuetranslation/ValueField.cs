/*
 * Turns fields marked with RpcValue, or with a repeated RpcValues group, into descriptors that
 * read and write field values by reflection, filtered by a protocol version.
 * findRpcValueFieldsForVersion walks from the requested class up through its superclasses,
 * stopping before Object, and builds one ValueField per annotation. It keeps only those whose
 * inclusive min/max version range covers the requested version. Each ValueField makes its field
 * accessible when built and uses the Java field name as its rpc name when the annotation gives
 * none.
 */
using de.cyteren.com.rpc.annotation;
using java.lang;
using java.lang.reflect;
using java.util;
using ikvm.@internal;
using org.apache.commons.lang;
using Field = java.lang.reflect.Field;

namespace de.cyteren.com.rpc.common.valuetranslation
{
	public class ValueField : java.lang.Object
	{
		private ValueField(Field field, RpcValue annotation)
		{
			this.initField(field);
			this.initRpcName(annotation, field);
			this.initVersionBoundaries(annotation);
			this.initRpcType(annotation);
		}

		public virtual bool shouldBeTranslatedInVersion(int version)
		{
			// The range is inclusive at both ends: with min 2 and max 5, version 5 is translated
			// and version 6 is not.
			return this.minVersion <= version && version <= this.maxVersion;
		}

		public virtual string getRpcName()
		{
			return this.rpcName;
		}

		public virtual string getName()
		{
			return this.field.getName();
		}

		public virtual object getValueOfInstance(object instance)
		{
			try
			{
				return this.field.get(instance);
			}
			catch (Exception)
			{
				// Any reflection failure becomes an IllegalArgumentException naming the field and
				// its declaring class; the caught exception is not attached.
				string text = new StringBuilder().append("Could not retrieve value of field ").append(this.field.getName()).append(" of type ").append(this.field.getDeclaringClass().getName()).toString();
				throw new IllegalArgumentException(text);
			}
		}

		public virtual void setValueOfInstance(object instance, object value)
		{
			try
			{
				this.field.set(instance, value);
			}
			catch (Exception)
			{
				string text = new StringBuilder().append("Could not set value of field ").append(this.field.getName()).append(" of type ").append(this.field.getDeclaringClass().getName()).toString();
				throw new IllegalArgumentException(text);
			}
		}

		public virtual Type getGenericType()
		{
			return this.field.getGenericType();
		}

		public static List findRpcValueFieldsForVersion(Class type, int version, bool limitToOnePerField)
		{
			int num = limitToOnePerField ? 1 : 0;
			Class requestedType = type;
			LinkedList linkedList = new LinkedList();
			// Subclass fields are added before superclass fields, so the list runs from the
			// requested type upward.
			while (!ClassLiteral<Object>.Value.equals(type))
			{
				Field[] declaredFields = type.getDeclaredFields();
				int num2 = declaredFields.Length;
				for (int i = 0; i < num2; i++)
				{
					Field field = declaredFields[i];
					RpcValue annotation = (RpcValue)field.getAnnotation(ClassLiteral<RpcValue>.Value);
					int num3 = 0;
					if (annotation != null)
					{
						num3 = (ValueField.addTranslatableFieldToList(field, annotation, linkedList, version) ? 1 : 0);
					}
					// With one-per-field limiting, the RpcValues group is checked only when the
					// single RpcValue did not match this version.
					if (num == 0 || num3 == 0)
					{
						RpcValues rpcValues = (RpcValues)field.getAnnotation(ClassLiteral<RpcValues>.Value);
						if (rpcValues != null)
						{
							RpcValue[] value = rpcValues.value();
							// The group is scanned from last to first, so under the limit the last
							// declared matching entry is the one kept.
							for (int j = value.Length - 1; j >= 0; j--)
							{
								num3 = (ValueField.addTranslatableFieldToList(field, value[j], linkedList, version) ? 1 : 0);
								if (num != 0 && num3 != 0)
								{
									break;
								}
							}
						}
					}
				}
				type = type.getSuperclass();
			}
			// This throws even when annotated fields exist but none of their ranges cover the
			// version.
			if (linkedList.isEmpty())
			{
				string text = new StringBuilder().append("The type ").append(requestedType.getName()).append(" cannot be mapped. It has no fields annotated with RpcValue").toString();
				throw new IllegalArgumentException(text);
			}
			return linkedList;
		}

		public virtual RpcValueType getRpcType()
		{
			return this.rpcType;
		}

		private void initField(Field f)
		{
			this.field = f;
			// Making the field accessible lets private fields be read and written later.
			this.field.setAccessible(true);
		}

		private void initRpcName(RpcValue annotation, Field f)
		{
			this.rpcName = annotation.value();
			// An empty or null annotation value falls back to the field name.
			if (StringUtils.isEmpty(this.rpcName))
			{
				this.rpcName = f.getName();
			}
		}

		private void initVersionBoundaries(RpcValue annotation)
		{
			this.minVersion = annotation.minVersion();
			this.maxVersion = annotation.maxVersion();
		}

		private void initRpcType(RpcValue annotation)
		{
			this.rpcType = annotation.rpcType();
		}

		private static bool addTranslatableFieldToList(Field f, RpcValue rpcValue, List targetList, int version)
		{
			// A descriptor is built for every annotation and dropped if its range misses the
			// version.
			ValueField valueField = new ValueField(f, rpcValue);
			if (valueField.shouldBeTranslatedInVersion(version))
			{
				targetList.add(valueField);
				return true;
			}
			return false;
		}

		private Field field;

		private string rpcName;

		private int minVersion;

		private int maxVersion;

		internal RpcValueType rpcType;
	}
}
