/*
 * A reflected member plus its type; IsField tells a field apart from a property.
 */
using System;
using System.Reflection;

internal struct PropertyMetadata
{
    public MemberInfo Info;
    public bool IsField;
    public Type Type;
}
