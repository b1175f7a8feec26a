// Stand-in for java.lang.Enum: the base IKVM gives converted Java enums (name and ordinal);
// valueOf finds a constant through the enum's static values().
using System;

namespace java.lang
{
	[Serializable]
	public abstract class Enum : Object
	{
		private readonly string _name;
		private readonly int _ordinal;

		protected Enum(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public string name() => _name;
		public int ordinal() => _ordinal;
		public override string toString() => _name;

		public static Enum valueOf(Class enumType, string name)
		{
			if (name == null)
				throw new NullPointerException("Name is null");
			foreach (Enum constant in (object[])enumType.getType().GetMethod("values", System.Type.EmptyTypes).Invoke(null, null))
				if (constant._name == name)
					return constant;
			throw new IllegalArgumentException("No enum constant " + enumType.getCanonicalName() + "." + name);
		}
	}
}
