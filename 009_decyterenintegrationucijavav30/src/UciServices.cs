/*
 * Reads the UCI service names that UciService annotations put on interfaces. getServiceName
 * handles one interface and throws IllegalArgumentException if it is null, is not an interface, or
 * is not annotated. getServiceNames handles many types together with their superinterfaces. All
 * members are static and share no state.
 */
using de.cyteren.integration.uci.java.v30;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v30
{
	public class UciServices : Object
	{
		/// <summary>
		/// The walk is depth-first: a type's own name is added before the names of its
		/// superinterfaces, and a name reached by two paths is added twice. For a class, only the
		/// interfaces it implements directly are searched, not those of its superclass. For
		/// example, passing UciCallRequests gives a list holding just uci.v30.requests.call.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			30,
			102,
			147,
			137,
			115,
			132,
			174,
			105,
			133,
			238,
			51,
			233,
			80
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("([Ljava/lang/Class<*>;)Ljava/util/List<Ljava/lang/String;>;")]
		public static List getServiceNames(params Class[] serviceInterfaces)
		{
			ArrayList list = new ArrayList();
			foreach (Class serviceInterface in serviceInterfaces)
			{
				if (serviceInterface.isInterface())
				{
					UciService uciService = (UciService)serviceInterface.getAnnotation(ClassLiteral<UciService>.Value);
					if (uciService != null)
					{
						((List)list).add(uciService.value());
					}
				}
				if (serviceInterface.getInterfaces().Length != 0)
				{
					((List)list).addAll(UciServices.getServiceNames(serviceInterface.getInterfaces()));
				}
			}
			return list;
		}

		/// <summary>
		/// Matches the highest minVersion, 30, on the fields of Call.
		/// </summary>
		public const int UCI_VERSION = 30;

		[LineNumberTable(new byte[]
		{
			3,
			131,
			144,
			136,
			113,
			131,
			169
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Class<*>;)Ljava/lang/String;")]
		[ThrowsAttribute(new string[]
		{
			"java.lang.IllegalArgumentException"
		})]
		public static string getServiceName(Class serviceInterface)
		{
			if (serviceInterface == null)
			{
				string msg = "serviceInterface=null";
				throw new IllegalArgumentException(msg);
			}
			if (serviceInterface.isInterface())
			{
				UciService uciService = (UciService)serviceInterface.getAnnotation(ClassLiteral<UciService>.Value);
				if (uciService != null)
				{
					return uciService.value();
				}
			}
			// Unlike getServiceNames, superinterfaces are not searched here, so an unannotated
			// subinterface of an annotated one fails.
			string msg2 = new StringBuilder().append("The given type ").append(serviceInterface.getName()).append(" is not a valid interface annotated as UciService.").toString();
			throw new IllegalArgumentException(msg2);
		}

		[LineNumberTable(new byte[]
		{
			159,
			180,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciServices()
		{
		}
	}
}
