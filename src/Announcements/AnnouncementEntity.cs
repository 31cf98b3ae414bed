/*
 * An announcement with a title and content; its creation time is stamped when it is first saved.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace gardenor.lims.patientportal.Announcements;

public class AnnouncementEntity : CreationAuditedAggregateRoot<Guid>
{
    public string Title { get; set; } = null!;
    public string Content { get; set; } = null!;
}
