/*
 * Creates the appointment-booking schema in PostgreSQL through Entity Framework Core migrations.
 * Up builds six tables, the foreign keys between them and an index on each foreign-key column, and
 * Down removes the same six tables. Booking orders are the parent of single appointments and user
 * contacts, which point at an order through a nullable BookingOrderId. Appointment slots own their
 * slot-location rows through a cascading key. The time-slot tracking table stands alone, with no
 * keys to or from the others. Tables are created parents first and dropped children first, because
 * PostgreSQL will not create a foreign key to a missing table or drop a table that another table's
 * key still references.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace gardenor.lims.patientportal.Migrations
{
    /// <inheritdoc />
    public partial class addBookingModule : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds time ranges per service group and, optionally, per resource. start_timestamp
            // and end_timestamp are bigint numbers rather than timestamps, so ordering and overlap
            // checks are plain integer comparisons. Every column except resource_id is NOT NULL
            // with no database default, so each insert must supply all of them.
            migrationBuilder.CreateTable(
                name: "base_timeslottracking",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false),
                    ResourceId = table.Column<string>(name: "resource_id", type: "varchar(36)", maxLength: 36, nullable: true),
                    ServiceGroupId = table.Column<string>(name: "service_group_id", type: "varchar(36)", maxLength: 36, nullable: false),
                    StartTimeStamp = table.Column<long>(name: "start_timestamp", type: "bigint", nullable: false),
                    EndTimeStamp = table.Column<long>(name: "end_timestamp", type: "bigint", nullable: false),
                    Type = table.Column<string>(type: "varchar(20)", maxLength: 20, nullable: false),
                    CreatedDateTime = table.Column<DateTime>(name: "created_datetime", type: "timestamp with time zone", nullable: false),
                    IsLocked = table.Column<string>(type: "varchar(20)", maxLength: 20, nullable: false),
                    Walkin = table.Column<int>(name: "walkin", type: "integer", nullable: false),
                    Guest = table.Column<int>(name: "guest", type: "integer", nullable: false),
                    VIP = table.Column<bool>(type: "boolean", nullable: false),
                    WalkinBuffer = table.Column<int>(name: "walkin_buffer", type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // The key is a caller-supplied string of up to 255 characters that the
                    // database never generates, so inserting an Id that already exists fails with
                    // a unique violation.
                    table.PrimaryKey("PK_base_timeslottracking", x => x.Id);
                });

            // Each slot row has a start time, a Duration and an AllowedPatients limit, plus four
            // optional base amounts. The amounts are decimal(18,2), which keeps two fractional
            // digits and at most 16 before the point, so 12.345 is stored as 12.35. LastUpdated is
            // a date with no time part, so two changes made on the same day leave the same value.
            migrationBuilder.CreateTable(
                name: "AppointmentSlot",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: false),
                    StartDateTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    ServiceGroupId = table.Column<int>(type: "integer", nullable: false),
                    LastUpdated = table.Column<DateOnly>(type: "date", nullable: false),
                    Duration = table.Column<int>(type: "integer", nullable: false),
                    Status = table.Column<int>(type: "integer", nullable: false),
                    TriggeredDateTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    AllowedPatients = table.Column<int>(type: "integer", nullable: false),
                    UserStampId = table.Column<string>(type: "varchar(18)", maxLength: 18, nullable: true),
                    Xraybase_amount = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true),
                    Wellnessbase_amount = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true),
                    Rtkbase_amount = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true),
                    Covid19base_amount = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true)
                },
                constraints: table =>
                {
                    // The string key is 36 characters wide, which fits a GUID in its hyphenated
                    // text form; the database does not generate it.
                    table.PrimaryKey("PK_AppointmentSlot", x => x.Id);
                });

            // The Id property maps to a uuid column named BookingOrderId, and the foreign keys
            // below reference that column name rather than the property name. The application must
            // supply the key. When an insert omits patient_id, PostgreSQL fills it by hashing a
            // random number joined with the current time through md5, which yields 32 hex digits,
            // and then parsing those digits with uuid_in as a uuid.
            migrationBuilder.CreateTable(
                name: "base_bookingorder",
                columns: table => new
                {
                    Id = table.Column<Guid>(name: "BookingOrderId", type: "uuid", nullable: false),
                    BookingChannel = table.Column<int>(type: "integer", nullable: true),
                    Channel = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CurrencyCode = table.Column<int>(type: "integer", nullable: true),
                    LocalBookingDateTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    UtcBookingDateTime = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    SourceBookingId = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true),
                    SourceCustomerCode = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true),
                    SourceTotalPrice = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true),
                    SourceUserId = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true),
                    PatientId = table.Column<Guid>(name: "patient_id", type: "uuid", nullable: true, defaultValueSql: "uuid_in(md5(random()::text || now()::text)::cstring)")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_base_bookingorder", x => x.Id);
                });

            // Each row ties one appointment slot to a branch and an optional resource, with its
            // own MaxPatients cap and Status. The key property maps to a column named
            // AppointmentSlotLocationId.
            migrationBuilder.CreateTable(
                name: "gardenor_appointmentslot_appointmentslotlocation_vers",
                columns: table => new
                {
                    Id = table.Column<string>(name: "AppointmentSlotLocationId", type: "varchar(36)", maxLength: 36, nullable: false),
                    BranchId = table.Column<string>(name: "BranchId", type: "varchar(50)", maxLength: 50, nullable: true),
                    AppointmentSlotId = table.Column<string>(name: "AppointmentSlotId", type: "varchar(36)", maxLength: 36, nullable: false),
                    ResourceId = table.Column<string>(name: "ResourceId", type: "varchar(18)", maxLength: 18, nullable: true),
                    LastUpdated = table.Column<DateOnly>(type: "date", nullable: false),
                    MaxPatients = table.Column<int>(type: "integer", nullable: false),
                    Status = table.Column<int>(type: "integer", nullable: false),
                    UserStampId = table.Column<string>(type: "varchar(18)", maxLength: 18, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gardenor_appointmentslot_appointmentslotlocation_vers", x => x.Id);
                    // With a cascading delete, removing an AppointmentSlot row also removes all of
                    // its location rows. AppointmentSlotId is NOT NULL, so every location row must
                    // reference a slot that exists.
                    table.ForeignKey(
                        name: "FK_gardenor_appointmentslot_appointmentslotlocation_vers_AppointmentSlot_AppointmentSlotId",
                        column: x => x.AppointmentSlotId,
                        principalTable: "AppointmentSlot",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Several properties map to columns with other names: Id to
            // BookingSingleAppointmentId, OrganizationLocationId to BranchId, ServiceGroupType to
            // ServiceGroup and VisitId to visit_id. Raw SQL against this table must use the column
            // names given by the name arguments.
            migrationBuilder.CreateTable(
                name: "base_bookingsingleappointment",
                columns: table => new
                {
                    Id = table.Column<string>(name: "BookingSingleAppointmentId", type: "varchar(36)", maxLength: 36, nullable: false),
                    AppointmentBookingId = table.Column<string>(name: "AppointmentBookingId", type: "varchar(36)", maxLength: 36, nullable: false),
                    OrganizationLocationId = table.Column<string>(name: "BranchId", type: "varchar(36)", maxLength: 36, nullable: true),
                    ResourceId = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: true),
                    BranchSource = table.Column<int>(type: "integer", nullable: true),
                    AppointmentDate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    AppointmentDatetimeFrom = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    AppointmentDatetimeTo = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    AppointmentSlotId = table.Column<string>(name: "AppointmentSlotStatus", type: "varchar(36)", maxLength: 36, nullable: true),
                    AppointmentStatus = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: true),
                    QueueCode = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: true),
                    ServiceGroupId = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: true),
                    ServiceGroupType = table.Column<int>(name: "ServiceGroup", type: "integer", nullable: true),
                    SourceBranchId = table.Column<string>(type: "varchar(36)", maxLength: 36, nullable: true),
                    SourceBranchLabel = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    SourcePrice = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true),
                    VisitId = table.Column<Guid>(name: "visit_id", type: "uuid", nullable: true),
                    BookingOrderId = table.Column<Guid>(name: "BookingOrderId", type: "uuid", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_base_bookingsingleappointment", x => x.Id);
                    // No onDelete is given, so the key uses NO ACTION, and deleting a booking
                    // order that appointments still reference fails. Because BookingOrderId is
                    // nullable, an appointment may also exist without any order.
                    table.ForeignKey(
                        name: "FK_base_bookingsingleappointment_base_bookingorder_BookingOrderId",
                        column: x => x.BookingOrderId,
                        principalTable: "base_bookingorder",
                        principalColumn: "BookingOrderId");
                });

            // Holds a customer's name, contact and travel-document details. Every column except
            // the key is optional, and OtherDietaryRestrictions accepts up to 40000 characters.
            migrationBuilder.CreateTable(
                name: "base_bookingusercontact",
                columns: table => new
                {
                    Id = table.Column<string>(name: "BookingUserContactId", type: "varchar(36)", maxLength: 36, nullable: false),
                    BookingOrderId = table.Column<Guid>(name: "BookingOrderId", type: "uuid", nullable: true),
                    CustomerCountryCode = table.Column<string>(type: "varchar(25)", maxLength: 25, nullable: true),
                    CustomerEmail = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true),
                    CustomerFirstName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CustomerLastName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    CustomerPassportDate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CustomerPassportId = table.Column<string>(type: "varchar(25)", maxLength: 25, nullable: true),
                    CustomerPhoneNumber = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: true),
                    CustomerPhoneNumberCode = table.Column<string>(type: "varchar(5)", maxLength: 5, nullable: true),
                    CustomerVisaDate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CustomerVisaNumber = table.Column<string>(type: "varchar(25)", maxLength: 25, nullable: true),
                    OtherDietaryRestrictions = table.Column<string>(type: "varchar(40000)", maxLength: 40000, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_base_bookingusercontact", x => x.Id);
                    // Works like the appointment key: an order cannot be deleted while contacts
                    // reference it, and a contact with a null BookingOrderId belongs to no order.
                    table.ForeignKey(
                        name: "FK_base_bookingusercontact_base_bookingorder_BookingOrderId",
                        column: x => x.BookingOrderId,
                        principalTable: "base_bookingorder",
                        principalColumn: "BookingOrderId");
                });

            // PostgreSQL does not index foreign-key columns on its own. This index lets lookups of
            // locations by slot, and the cascade delete from AppointmentSlot, find child rows
            // without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_gardenor_appointmentslot_appointmentslotlocation_vers_AppointmentSlotId",
                table: "gardenor_appointmentslot_appointmentslotlocation_vers",
                column: "AppointmentSlotId");

            // Supports finding the appointments of one booking order and checking references when
            // an order is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_base_bookingsingleappointment_BookingOrderId",
                table: "base_bookingsingleappointment",
                column: "BookingOrderId");

            // Serves the same purpose for contacts that the previous index serves for
            // appointments.
            migrationBuilder.CreateIndex(
                name: "IX_base_bookingusercontact_BookingOrderId",
                table: "base_bookingusercontact",
                column: "BookingOrderId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Both this table and the next hold foreign keys to base_bookingorder, so they must be
            // dropped before it, and it is dropped last.
            migrationBuilder.DropTable(
                name: "base_bookingsingleappointment");

            migrationBuilder.DropTable(
                name: "base_bookingusercontact");

            // This table has no foreign keys in either direction, so its place in the drop order
            // does not matter.
            migrationBuilder.DropTable(
                name: "base_timeslottracking");

            // Dropped before AppointmentSlot because its cascading key references that table.
            migrationBuilder.DropTable(
                name: "gardenor_appointmentslot_appointmentslotlocation_vers");

            migrationBuilder.DropTable(
                name: "AppointmentSlot");

            // Dropped only after every table that referenced its BookingOrderId column is gone.
            migrationBuilder.DropTable(
                name: "base_bookingorder");
        }
    }
}
