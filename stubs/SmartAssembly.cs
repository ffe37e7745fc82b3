// Stand-in for SmartAssembly's attributes (SmartAssembly.Attributes): the obfuscator's marks are
// plain attributes here.
using System;

namespace SmartAssembly.Attributes
{
    /// <summary>Marks a member the obfuscator must leave alone.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DoNotObfuscateAttribute : Attribute
    {
    }

    /// <summary>Marks a type the obfuscator must leave alone.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DoNotObfuscateTypeAttribute : Attribute
    {
    }
}
