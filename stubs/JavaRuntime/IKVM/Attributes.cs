// Stand-in for IKVM.Runtime's metadata attributes (IKVM.Attributes): IKVM puts them on converted
// classes to keep the Java view (modifiers, generic signatures, declared exceptions, inner classes).
// They hold their values; Signature and Throws are read back by java.lang.reflect.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008, Final = 0x0010,
		Super = 0x0020, Synchronized = 0x0020, Volatile = 0x0040, Bridge = 0x0040, Transient = 0x0080,
		VarArgs = 0x0080, Native = 0x0100, Interface = 0x0200, Abstract = 0x0400, Strictfp = 0x0800,
		Synthetic = 0x1000, Annotation = 0x2000, Enum = 0x4000, AccessMask = Public | Private | Protected
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ModifiersAttribute : Attribute
	{
		/// <summary>
		/// Both arguments are dropped here, while IKVM's ModifiersAttribute keeps them and returns
		/// them from its Modifiers and IsInternal properties.
		/// </summary>
		public ModifiersAttribute(Modifiers modifiers) { }
		public ModifiersAttribute(Modifiers modifiers, bool isInternal) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort lineNumber) { }
		public LineNumberTableAttribute(byte[] table) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { Signature = signature; }
		public string Signature { get; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes) { Classes = classes; }
		public string[] Classes { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromReflectionAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class ImplementsAttribute : Attribute
	{
		/// <summary>
		/// The interface names are dropped here, while IKVM's attribute keeps them in its
		/// Interfaces property.
		/// </summary>
		public ImplementsAttribute(string[] interfaces) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class EnclosingMethodAttribute : Attribute
	{
		public EnclosingMethodAttribute(string className, string methodName, string methodSig) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ConstantValueAttribute : Attribute
	{
		public ConstantValueAttribute(bool v) { }
		public ConstantValueAttribute(short v) { }
		public ConstantValueAttribute(char v) { }
		public ConstantValueAttribute(int v) { }
		public ConstantValueAttribute(long v) { }
		public ConstantValueAttribute(float v) { }
		public ConstantValueAttribute(double v) { }
		public ConstantValueAttribute(string v) { }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class NameSigAttribute : Attribute
	{
		/// <summary>
		/// Name and signature are dropped here, while IKVM's NameSigAttribute returns them from its
		/// Name and Sig properties.
		/// </summary>
		public NameSigAttribute(string name, string sig) { }
	}

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class AnnotationAttributeAttribute : Attribute
	{
		public AnnotationAttributeAttribute(string attributeType) { }
	}

	/// <summary>The default of an annotation element, in IKVM's encoding (see AnnotationAttributeBase).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class AnnotationDefaultAttribute : Attribute
	{
		public AnnotationDefaultAttribute(object defaultValue) { Value = defaultValue; }
		public object Value { get; }
	}
}
