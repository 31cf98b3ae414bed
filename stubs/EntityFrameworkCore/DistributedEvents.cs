// Stand-in for the event outbox and inbox records of Volo.Abp.EntityFrameworkCore (not served by
// NuGet here): each a Guid key with the event's name and data.
using System;

namespace Volo.Abp.EntityFrameworkCore.DistributedEvents;

public class OutgoingEventRecord
{
    public Guid Id { get; set; }
    public string EventName { get; set; } = null!;
    public byte[] EventData { get; set; } = null!;
}

public class IncomingEventRecord
{
    public Guid Id { get; set; }
    public string EventName { get; set; } = null!;
    public byte[] EventData { get; set; } = null!;
}
