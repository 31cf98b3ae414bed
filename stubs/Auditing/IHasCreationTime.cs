// Stand-in for Volo.Abp.Auditing (not served by NuGet here): only what this project calls.
using System;

namespace Volo.Abp.Auditing;

public interface IHasCreationTime
{
    DateTime CreationTime { get; }
}
