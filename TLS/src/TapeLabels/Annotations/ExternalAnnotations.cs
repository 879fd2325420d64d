using System;

// ReSharper disable InconsistentNaming

namespace TapeLabels.Annotations
{
	/// <summary>
	/// Condition types of an assertion
	/// </summary>
	public enum AssertionConditionType
	{
		/// <summary>
		/// Marked parameter should be evaluated to true
		/// </summary>
		IS_TRUE = 0,

		/// <summary>
		/// Marked parameter should be evaluated to false
		/// </summary>
		IS_FALSE = 1,

		/// <summary>
		/// Marked parameter should be evaluated to null value
		/// </summary>
		IS_NULL = 2,

		/// <summary>
		/// Marked parameter should be evaluated to not null value
		/// </summary>
		IS_NOT_NULL = 3
	}

	/// <summary>
	/// Kind of access to a collection
	/// </summary>
	[Flags]
	public enum CollectionAccessType
	{
		/// <summary>
		/// Method does not use or modify content of the collection
		/// </summary>
		None = 0,

		/// <summary>
		/// Method only reads content of the collection
		/// </summary>
		Read = 1,

		/// <summary>
		/// Method can change content of the collection but does not add new elements
		/// </summary>
		ModifyExistingContent = 2,

		/// <summary>
		/// Method can add new elements to the collection
		/// </summary>
		UpdatedContent = ModifyExistingContent | 4
	}

	/// <summary>
	/// Kind of implicit use
	/// </summary>
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default kind of implicit use
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		/// <summary>
		/// Only entity marked with attribute considered used
		/// </summary>
		Access = 1,

		/// <summary>
		/// Indicates implicit assignment to a member
		/// </summary>
		Assign = 2,

		/// <summary>
		/// Indicates implicit instantiation of a type with fixed constructor signature
		/// </summary>
		InstantiatedWithFixedConstructorSignature = 4,

		/// <summary>
		/// Indicates implicit instantiation of a type
		/// </summary>
		InstantiatedNoFixedConstructorSignature = 8
	}

	/// <summary>
	/// Targets of implicit use
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Default target
		/// </summary>
		Default = Itself,

		/// <summary>
		/// The marked entity itself
		/// </summary>
		Itself = 1,

		/// <summary>
		/// Members of entity marked with attribute are considered used
		/// </summary>
		Members = 2,

		/// <summary>
		/// Entity marked with attribute and all its members considered used
		/// </summary>
		WithMembers = Itself | Members
	}
}

namespace TapeLabels.Annotations
{
	/// <summary>
	/// Marks the method that raises PropertyChanged for the property named by its argument
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
	}
}
