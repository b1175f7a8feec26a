/*
 * Defines a Java-style enum of four fax folder constants, NEW, OLD, PRIVATE and SENT, with
 * ordinals 0 to 3. The static constructor creates each instance once and then fills the array
 * behind values() in the same order. The public properties return those stored instances, so a
 * folder can be tested by reference. valueOf resolves a name string to the same instances.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Folder of a fax list entry. The back end maps it by ordinal to its fax folders.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListEntryFolder;>;")]
	[global::System.Serializable()]
	public sealed class FaxListEntryFolder : global::java.lang.Enum
	{
		/// <summary>
		/// Constant at ordinal 0, named "NEW". It is assigned once in the static constructor and
		/// returned by the NEW property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder newConstant;
		
		/// <summary>
		/// Constant at ordinal 1, named "OLD".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder oldConstant;
		
		/// <summary>
		/// Constant at ordinal 2, named "PRIVATE". The field name avoids the uppercase constant
		/// name only in spelling; the name string is still "PRIVATE".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder privateConstant;
		
		/// <summary>
		/// Constant at ordinal 3, named "SENT", the last of the four.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder sentConstant;
		
		/// <summary>
		/// The four constants in ordinal order, so index i holds the constant whose ordinal is i.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder[] valuesArray;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private FaxListEntryFolder(string name, int ordinal) : 
				base(name, ordinal)
		{
			// GC.KeepAlive sets no field, so each constant carries only the name and ordinal given
			// to the base.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder[] values()
		{
			// Each call returns a new four-element array. Changing it does not alter the stored
			// order, so values()[0] stays NEW.
			return (global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder[])global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder valueOf(string name)
		{
			// Case-sensitive match on the name strings below. valueOf("SENT") returns the SENT
			// instance, while "sent" throws IllegalArgumentException, and a null name throws
			// NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder>.Value, name);
		}
		
		static FaxListEntryFolder()
		{
			// Ordinals follow the order of these lines. Since folders are mapped by ordinal,
			// reordering them would change which folder each ordinal means.
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.newConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder("NEW", 0);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.oldConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder("OLD", 1);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.privateConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder("PRIVATE", 2);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.sentConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder("SENT", 3);
			// Built only after all four constants exist, so no entry is null, and in the same
			// order as the ordinals.
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder[] {
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.newConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.oldConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.privateConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.sentConstant
				};
		}
		
		/// <summary>
		/// Returns the stored ordinal-0 instance. Like the three properties after it, it creates
		/// nothing.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder NEW
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.newConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder OLD
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.oldConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder PRIVATE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.privateConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-3 instance, the last entry of values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder SENT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.sentConstant;
			}
		}
		
		/// <summary>
		/// Hidden from the Java view. The members mirror the four constants by position.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Members are numbered from 0 without explicit values, so (int)__Enum.NEW is 0 and
			/// (int)__Enum.SENT is 3, matching the ordinals. This order must stay in step with the
			/// static constructor.
			/// </summary>
			NEW, 
			OLD, 
			PRIVATE, 
			SENT
		}
	}
}
