using System;
using System.Diagnostics.CodeAnalysis;

namespace IxsaRia.Annotations
{
    /// <summary>
    /// [PublicAPI] - annotation - AssertionCondition - Specifies assertion type.
    /// <para>If the assertion method argument satisfies the condition, then the execution continues.</para>
    /// <para>Otherwise, execution is assumed to be halted.</para>
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// [PublicAPI] - annotation - AssertionCondition - Indicates that the marked parameter should be evaluated
        /// to true.
        /// </summary>
        IS_TRUE = 0,

        /// <summary>
        /// [PublicAPI] - annotation - AssertionCondition - Indicates that the marked parameter should be evaluated
        /// to false.
        /// </summary>
        IS_FALSE = 1,

        /// <summary>
        /// [PublicAPI] - annotation - AssertionCondition - Indicates that the marked parameter should be evaluated
        /// to null value.
        /// </summary>
        IS_NULL = 2,

        /// <summary>
        /// [PublicAPI] - annotation - AssertionCondition - Indicates that the marked parameter should be evaluated
        /// to not null value.
        /// </summary>
        IS_NOT_NULL = 3,
    }

    /// <summary>
    /// [PublicAPI] - annotation - CollectionAccess - Collection access type.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// [PublicAPI] - annotation - CollectionAccess - Method does not use or modify content of the collection.
        /// </summary>
        None = 0,

        /// <summary>
        /// [PublicAPI] - annotation - CollectionAccess - Method only reads content of the collection but does not modify it.
        /// </summary>
        Read = 1,

        /// <summary>
        /// [PublicAPI] - annotation - CollectionAccess - Method can change content of the collection but does not
        /// add new elements.
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        /// [PublicAPI] - annotation - CollectionAccess - Method can add new elements to the collection.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    /// <summary>
    /// [PublicAPI] - annotation - ImplicitUseKindFlags - Specifies the kinds of implicit use of an entity.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseKindFlags - Access, assignment and instantiation with known constructor signature.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseKindFlags - Access in code.
        /// </summary>
        Access = 1, 

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseKindFlags - Assignment in code.
        /// </summary>
        Assign = 2,

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseKindFlags - Instantiated with known constructor signature in code.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4, 

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseKindFlags - Instantiation with unknown constructor signature in code.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8, 
    }

    /// <summary>
    /// [PublicAPI] - annotation - ImplicitUseTargetFlags - What module entity should be
    /// implicitly considered as used even if it's given entity is not actually used elsewhere. 
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseTargetFlags - Entity marked with attribute is itself considered as::
        /// used implicitly (if target entity is used somewhere).
        /// </summary>
        Default = Itself,

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseTargetFlags - Entity marked with attribute is itself considered as::
        /// used implicitly (if target entity is used somewhere).
        /// </summary>
        Itself = 1, 

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseTargetFlags - Members of entity marked with attribute are also considered
        /// as used implicitly (if target entity is used somewhere).
        /// </summary>
        Members = 2,

        /// <summary>
        /// [PublicAPI] - annotation - ImplicitUseTargetFlags - Members of entity marked with attribute are considered as ::
        /// used implicitly and the entity itself (if target entity is used somewhere).
        /// </summary>
        WithMembers = Itself | Members
    }

    /// <summary>
    /// [PublicAPI] - annotation - NotifyPropertyChangedInvocator - Marks the method that raises
    /// PropertyChanged for the property named by its caller.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
