// Stand-in for Volo.Abp.Data (not served by NuGet here): only what this project calls.
using System;

namespace Volo.Abp.Data;

/// <summary>
/// Names the connection string that a DbContext, or the interface it implements, reads.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}
