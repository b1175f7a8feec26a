// Stand-in for java.lang.annotation: the Annotation interface every annotation interface extends,
// and the meta-annotations IKVM writes as .NET attributes.
using System;

namespace java.lang.annotation
{
	public interface Annotation
	{
		Class annotationType();
	}

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class RetentionAttribute : Attribute { public RetentionAttribute(object[] definition) { } }

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class TargetAttribute : Attribute { public TargetAttribute(object[] definition) { } }

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class DocumentedAttribute : Attribute { public DocumentedAttribute(object[] definition) { } }

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class InheritedAttribute : Attribute { public InheritedAttribute(object[] definition) { } }
}
