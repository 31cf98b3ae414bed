/*
 * Creates and drops the PostgreSQL schema for visits, visit services, announcements and the event
 * outbox and inbox. Up first creates the four tables that depend on nothing. It then creates the
 * service table, whose VisitId foreign key needs the visit table to exist, and indexes that key.
 * Down drops the tables again, removing services before visits. The id in the Migration attribute
 * is what EF Core records in __EFMigrationsHistory and orders migrations by.
 */
using System;
using gardenor.lims.patientportal.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace gardenor.lims.patientportal.Migrations
{
    /// <summary>
    /// Creates the tables of the DbContext's own model: visits with their services, announcements
    /// and the event outbox and inbox, under the default prefix and schema settings.
    /// </summary>
    [DbContext(typeof(patientportalDbContext))]
    [Migration("20261214000000_addPortalModule")]
    public class addPortalModule : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Column types are PostgreSQL ones: uuid for Guid, text for string, bytea for byte
            // arrays and timestamp with time zone for DateTime. Npgsql writes only UTC DateTime
            // values to timestamp with time zone, so the program and tests build dates with
            // DateTimeKind.Utc.
            migrationBuilder.CreateTable(
                name: "patientportalAnnouncementEntity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Title = table.Column<string>(type: "text", nullable: false),
                    Content = table.Column<string>(type: "text", nullable: false),
                    CreationTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_patientportalAnnouncementEntity", x => x.Id);
                });

            // Inbox and outbox rows have the same shape: a Guid key, the event name and the event
            // payload as bytes, all required.
            migrationBuilder.CreateTable(
                name: "patientportalEventInbox",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    EventName = table.Column<string>(type: "text", nullable: false),
                    EventData = table.Column<byte[]>(type: "bytea", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_patientportalEventInbox", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "patientportalEventOutbox",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    EventName = table.Column<string>(type: "text", nullable: false),
                    EventData = table.Column<byte[]>(type: "bytea", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_patientportalEventOutbox", x => x.Id);
                });

            // Patient and Doctor are owned, so their columns live in the visit table.
            migrationBuilder.CreateTable(
                name: "patientportalVisitEntity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Code = table.Column<string>(type: "text", nullable: false),
                    RegistrationBranch = table.Column<string>(type: "text", nullable: false),
                    VisitDate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    VisitStatus = table.Column<int>(type: "integer", nullable: false),
                    Patient_PatientId = table.Column<Guid>(type: "uuid", nullable: false),
                    Patient_Name = table.Column<string>(type: "text", nullable: false),
                    Doctor_Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Doctor_Name = table.Column<string>(type: "text", nullable: false),
                    CreationTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    // VisitStatus holds the enum's integer value. Patient_PatientId is a plain
                    // column with no key of its own, so one patient id can appear on many visit
                    // rows.
                    table.PrimaryKey("PK_patientportalVisitEntity", x => x.Id);
                });

            // The owned result lives in the service's row; a service without a result leaves it null.
            migrationBuilder.CreateTable(
                name: "patientportalVisitServiceEntity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    VisitId = table.Column<Guid>(type: "uuid", nullable: false),
                    InsuranceProviderId = table.Column<Guid>(type: "uuid", nullable: true),
                    PricePlan = table.Column<string>(type: "text", nullable: false),
                    ServiceCode = table.Column<string>(type: "text", nullable: false),
                    Result_Value = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is the service's own Id, and nothing here makes ServiceCode unique
                    // per visit, so a visit may list one code twice. EF Core shortens the foreign
                    // key name to fit PostgreSQL's 63-character identifier limit and ends it with
                    // ~.
                    table.PrimaryKey("PK_patientportalVisitServiceEntity", x => x.Id);
                    // Deleting a visit deletes its services.
                    table.ForeignKey(
                        name: "FK_patientportalVisitServiceEntity_patientportalVisitEntity_Vi~",
                        column: x => x.VisitId,
                        principalTable: "patientportalVisitEntity",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PostgreSQL does not index foreign key columns by itself. This index lets a visit's
            // services and the cascade delete find rows by VisitId without scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_patientportalVisitServiceEntity_VisitId",
                table: "patientportalVisitServiceEntity",
                column: "VisitId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These three tables have no foreign keys, so their drop order does not matter.
            migrationBuilder.DropTable(
                name: "patientportalAnnouncementEntity");

            migrationBuilder.DropTable(
                name: "patientportalEventInbox");

            migrationBuilder.DropTable(
                name: "patientportalEventOutbox");

            // Services hold the foreign key to visits, so they go first.
            migrationBuilder.DropTable(
                name: "patientportalVisitServiceEntity");

            migrationBuilder.DropTable(
                name: "patientportalVisitEntity");
        }
    }
}
