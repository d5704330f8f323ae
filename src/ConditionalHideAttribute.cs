/*
 * Stores the names of up to two source fields plus HideInInspector and Inverse flags, for an
 * inspector drawer to read. The constructors only fill these fields and apply no logic of their
 * own.
 */
using System;
using UnityEngine;

/// <summary>
/// Conditionally hide a field in the inspector.
/// </summary>
[AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
public class ConditionalHideAttribute : PropertyAttribute
{
    public string ConditionalSourceField = string.Empty;
    /// <summary>
    /// No constructor sets this; it can only be set as a named argument where the attribute is
    /// applied, and it stays empty otherwise.
    /// </summary>
    public string ConditionalSourceField2 = string.Empty;
    public bool HideInInspector = false;
    public bool Inverse = false;

    public ConditionalHideAttribute(string conditionalSourceField)
    {
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = false;
        this.Inverse = false;
    }

    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector)
    {
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = hideInInspector;
        this.Inverse = false;
    }

    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector, bool inverse)
    {
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = hideInInspector;
        this.Inverse = inverse;
    }

    /// <summary>
    /// With its default argument this also serves as a bare [ConditionalHide], leaving the source
    /// field empty.
    /// </summary>
    public ConditionalHideAttribute(bool hideInInspector = false)
    {
        this.ConditionalSourceField = string.Empty;
        this.HideInInspector = hideInInspector;
        this.Inverse = false;
    }
}
