namespace VeldeZo.Components.GeologicalAnalysisWindow.Annotations
{
	using System;

	/// <summary>
	/// The implicit use kind flags.
	/// </summary>
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		/// <summary>Members of entity marked with attribute are instantiated or its methods are invoked</summary>
		/// <remarks>For instance, marked type usually instantiated with 'new' and have public constructors with 0..n arguments</remarks>
		Access = 1,

		/// <summary>Object marked with attribute is always used (when in the code of consumer)</summary>
		/// <remarks>
		/// JetBrains Rider, Xamarin IDEs and ReSharper all know about how types and type members are used. So if some code uses a type or
		/// its instance, it calls methods or access properties, they will be highlighted as used. If a type or a member are not used at all,
		/// they will be highlighted as unused (greyed out text)
		/// </remarks>
		Assign = 2,

		/// <summary>
		/// Used (only?) in combination with other flags to make additional specifications regarding which constructor of
		/// type is considered entry point.
		/// </summary>
		/// <remarks>
		/// Marked somewhere a type is instantiated with constructor arguments of types (that match types of parameters of
		/// constructor being marked) and compiler will consider these constructors are used even if they have no
		/// explicit usage in the code Examples:
		/// <code>
		/// <![CDATA[
		///     [UsedImplicitly(ImplicitUseKindFlags.InstantiatedWithFixedConstructorSignature)]
		///     public sealed class ProductBundle
		///     {
		///         // constructor1 will be considered as used in case of
		///         // var productBundle = new ProductBundle();
		///         public ProductBundle()
		///         {
		///         }
		/// 
		///         // constructor2 will be considered used in case of
		///         // var productBundle = new ProductBundle("name");
		///         // constructor2 will be considered used in case of
		///         // var productBundle = new ProductBundle(100500);
		///         // To mark all constructors with particular attribute annotation use
		///         [UsedImplicitly(ImplicitUseKindFlags.InstantiatedWithFixedConstructorSignature)]
		///         public ProductBundle(string name)
		///         {
		///         }
		/// 
		///         [UsedImplicitly(ImplicitUseKindFlags.InstantiatedWithFixedConstructorSignature)]
		///         public ProductBundle(int year)
		///         {
		///         }
		///     }
		///     ]]>
		/// </code>
		/// </remarks>
		InstantiatedWithFixedConstructorSignature = 4,

		/// <summary>Any constructor can be considered called from most remote consumer</summary>
		/// <remarks>Same as <seealso cref="InstantiatedWithFixedConstructorSignature"/>, but compiler will consider any constructor marked with this attribute as constructor being used in the code</remarks>
		InstantiatedNoFixedConstructorSignature = 8
	}

	/// <summary>
	/// The implicit use target flags.
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default = Itself,

		/// <summary>Includes the marked entity, for example, the type or type member, into the implicitly used set.</summary>
		Itself = 1,

		/// <summary>If a type is included into the implicitly used set, all its members are implicitly used too.</summary>
		Members = 2,

		/// <summary>
		/// Combines both bits, giving 3 (1 | 2), so the marked entity and all its members count as
		/// implicitly used. Default holds only Itself, so this adds Members on top of it. A check
		/// such as HasFlag(WithMembers) passes only when both bits are set. No member is 0, so an
		/// unassigned value of this type matches none of the named members.
		/// </summary>
		WithMembers = Itself | Members
	}
}
