// Stand-in for uScript's node attributes (uScript runtime): describe nodes, sockets and defaults for the uScript editor.
using System;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public class FriendlyNameAttribute : Attribute
{
   public readonly string FriendlyName;
   public readonly string Description;
   public FriendlyNameAttribute(string friendlyName) : this(friendlyName, "") { }
   public FriendlyNameAttribute(string friendlyName, string description) { FriendlyName = friendlyName; Description = description; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodePathAttribute : Attribute
{
   public readonly string Value;
   public NodePathAttribute(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodeAuthorAttribute : Attribute
{
   public readonly string Value;
   public readonly string URL;
   public NodeAuthorAttribute(string value, string url) { Value = value; URL = url; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodeCopyrightAttribute : Attribute
{
   public readonly string Value;
   public NodeCopyrightAttribute(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodeToolTipAttribute : Attribute
{
   public readonly string Value;
   public NodeToolTipAttribute(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodeHelpAttribute : Attribute
{
   public readonly string Value;
   public NodeHelpAttribute(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.All)]
public class NodeDescriptionAttribute : Attribute
{
   public readonly string Value;
   public NodeDescriptionAttribute(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.All)]
public class SocketStateAttribute : Attribute
{
   public readonly bool Visible;
   public readonly bool Locked;
   public SocketStateAttribute(bool visible, bool locked) { Visible = visible; Locked = locked; }
}

[AttributeUsage(AttributeTargets.All)]
public class DefaultValueAttribute : Attribute
{
   public readonly object Default;
   public DefaultValueAttribute(object defaultValue) { Default = defaultValue; }
}
