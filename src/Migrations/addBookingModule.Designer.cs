using System;
using gardenor.lims.patientportal.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Volo.Abp.EntityFrameworkCore;

#nullable disable

namespace gardenor.lims.patientportal.Migrations
{
    [DbContext(typeof(patientportalDbContext))]
    [Migration("20230409082026_addBookingModule")]
    partial class addBookingModule
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("base_appointmentslot", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("id");

                    b.Property<int>("AllowedPatients")
                        .HasColumnType("integer")
                        .HasColumnName("allowed_patients");

                    b.Property<decimal>("Covid19base_amount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("Duration")
                        .HasColumnType("integer")
                        .HasColumnName("duration");

                    b.Property<DateOnly>("LastUpdated")
                        .HasColumnType("date")
                        .HasColumnName("last_updated");

                    b.Property<decimal>("Rtkbase_amount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("ServiceGroupId")
                        .HasColumnType("integer")
                        .HasColumnName("service_group_id");

                    b.Property<DateTime>("StartDateTime")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("starttime");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<DateTime>("TriggeredDateTime")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("triggered");

                    b.Property<string>("UserStampId")
                        .HasMaxLength(18)
                        .HasColumnType("varchar(18)")
                        .HasColumnName("user_stamp_id");

                    b.Property<decimal>("Wellnessbase_amount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("Xraybase_amount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("Id");

                    b.ToTable("base_appointmentslot", (string)null);
                });

            modelBuilder.Entity("base_appointmentslot_location_vers", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("id");

                    b.Property<string>("AppointmentSlotId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("appointmentslot_id");

                    b.Property<string>("BranchId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("branch_id");

                    b.Property<DateOnly>("LastUpdated")
                        .HasColumnType("date")
                        .HasColumnName("last_updated");

                    b.Property<int>("MaxPatients")
                        .HasColumnType("integer")
                        .HasColumnName("max_patients");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(18)
                        .HasColumnType("varchar(18)")
                        .HasColumnName("resource_id");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("nstatus");

                    b.Property<string>("UserStampId")
                        .HasMaxLength(18)
                        .HasColumnType("varchar(18)")
                        .HasColumnName("user_stamp_id");

                    b.HasKey("Id");

                    b.HasIndex("AppointmentSlotId");

                    b.ToTable("base_appointmentslot_location_vers", (string)null);
                });

            modelBuilder.Entity("base_bookingorder", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("id");

                    b.Property<int?>("BookingChannel")
                        .HasColumnType("integer");

                    b.Property<string>("Channel")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<int?>("CurrencyCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("LocalBookingDateTime")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Guid?>("PatientId")
                        .HasColumnType("uuid")
                        .HasColumnName("patient_id");

                    b.Property<string>("SourceBookingId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("SourceCustomerCode")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<decimal?>("SourceTotalPrice")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("SourceUserId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<DateTime?>("UtcBookingDateTime")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.ToTable("base_bookingorder", (string)null);
                });

            modelBuilder.Entity("base_bookingsingleappointment", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("id");

                    b.Property<string>("AppointmentBookingId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<DateTime?>("AppointmentDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("AppointmentDatetimeFrom")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("AppointmentDatetimeTo")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("AppointmentSlotId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("AppointmentStatus")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<Guid?>("BookingOrderId")
                        .HasColumnType("uuid")
                        .HasColumnName("booking_order_id");

                    b.Property<int?>("BranchSource")
                        .HasColumnType("integer");

                    b.Property<string>("OrganizationLocationId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("QueueCode")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("ServiceGroupId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<int?>("ServiceGroupType")
                        .HasColumnType("integer");

                    b.Property<string>("SourceBranchId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("SourceBranchLabel")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<decimal?>("SourcePrice")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<Guid?>("VisitId")
                        .HasColumnType("uuid")
                        .HasColumnName("visit_id");

                    b.HasKey("Id");

                    b.HasIndex("BookingOrderId");

                    b.ToTable("base_bookingsingleappointment", (string)null);
                });

            modelBuilder.Entity("base_bookingusercontact", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("id");

                    b.Property<Guid?>("BookingOrderId")
                        .HasColumnType("uuid")
                        .HasColumnName("booking_order_id");

                    b.Property<string>("CustomerCountryCode")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("CustomerEmail")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CustomerFirstName")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<string>("CustomerLastName")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<DateTime?>("CustomerPassportDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CustomerPassportId")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("CustomerPhoneNumber")
                        .HasMaxLength(30)
                        .HasColumnType("varchar(30)");

                    b.Property<string>("CustomerPhoneNumberCode")
                        .HasMaxLength(5)
                        .HasColumnType("varchar(5)");

                    b.Property<DateTime?>("CustomerVisaDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CustomerVisaNumber")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("OtherDietaryRestrictions")
                        .HasMaxLength(40000)
                        .HasColumnType("varchar(40000)");

                    b.HasKey("Id");

                    b.HasIndex("BookingOrderId");

                    b.ToTable("base_bookingusercontact", (string)null);
                });

            modelBuilder.Entity("base_timeslottracking", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedDateTime")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_datetime");

                    b.Property<long>("EndTimeStamp")
                        .HasColumnType("bigint")
                        .HasColumnName("end_timestamp");

                    b.Property<int>("Guest")
                        .HasColumnType("integer")
                        .HasColumnName("guest");

                    b.Property<string>("IsLocked")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("resource_id");

                    b.Property<string>("ServiceGroupId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("service_group_id");

                    b.Property<long>("StartTimeStamp")
                        .HasColumnType("bigint")
                        .HasColumnName("start_timestamp");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    b.Property<bool>("VIP")
                        .HasColumnType("boolean");

                    b.Property<int>("Walkin")
                        .HasColumnType("integer")
                        .HasColumnName("walkin");

                    b.Property<int>("WalkinBuffer")
                        .HasColumnType("integer")
                        .HasColumnName("walkin_buffer");

                    b.HasKey("Id");

                    b.ToTable("base_timeslottracking", (string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.AppointmentSlots.AppointmentSlot", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("varchar(36)");

                    b.Property<int>("AllowedPatients")
                        .HasColumnType("integer");

                    b.Property<decimal?>("Covid19base_amount")
                        .ValueGeneratedOnAdd()
                        .HasPrecision(38, 0)
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("Duration")
                        .HasColumnType("Number");

                    b.Property<DateOnly>("LastUpdated")
                        .HasColumnType("Edm.DateTimeOffset");

                    b.Property<decimal?>("Rtkbase_amount")
                        .ValueGeneratedOnAdd()
                        .HasPrecision(38, 0)
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("ServiceGroupId")
                        .HasColumnType("Number");

                    b.Property<DateTime>("StartDateTime")
                        .HasColumnType("Edm.DateTimeOffset");

                    b.Property<int>("Status")
                        .HasColumnType("Number");

                    b.Property<DateTime>("TriggeredDateTime")
                        .HasColumnType("Edm.DateTimeOffset");

                    b.Property<string>("UserStampId")
                        .HasColumnType("Edm.String");

                    b.Property<decimal?>("Wellnessbase_amount")
                        .ValueGeneratedOnAdd()
                        .HasPrecision(38, 0)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal?>("Xraybase_amount")
                        .ValueGeneratedOnAdd()
                        .HasPrecision(38, 0)
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("Id");

                    b.ToTable((string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.AppointmentSlots.AppointmentSlotLocation", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("AppointmentSlotLocationId");

                    b.Property<string>("AppointmentSlotId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("AppointmentSlotId");

                    b.Property<string>("BranchId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("BranchId");

                    b.Property<DateOnly>("LastUpdated")
                        .HasColumnType("date")
                        .HasColumnName("last_updated");

                    b.Property<int>("MaxPatients")
                        .HasColumnType("integer")
                        .HasColumnName("max_patients");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(18)
                        .HasColumnType("varchar(18)")
                        .HasColumnName("ResourceId");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<string>("UserStampId")
                        .HasMaxLength(18)
                        .HasColumnType("varchar(18)")
                        .HasColumnName("user_stamp_id");

                    b.HasKey("Id");

                    b.HasIndex("AppointmentSlotId");

                    b.ToTable("base_appointmentslot_location_vers", (string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("BookingOrderId");

                    b.Property<int?>("BookingChannel")
                        .HasColumnType("integer");

                    b.Property<string>("Channel")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<int?>("CurrencyCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("LocalBookingDateTime")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Guid?>("PatientId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasDefaultValueSql("uuid_in(md5(random()::text || now()::text)::cstring)")
                        .HasColumnName("patient_id");

                    b.Property<string>("SourceBookingId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("SourceCustomerCode")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<decimal?>("SourceTotalPrice")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("SourceUserId")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<DateTime?>("UtcBookingDateTime")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("Id");

                    b.ToTable("base_bookingorder", (string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingSingleAppointment", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("BookingSingleAppointmentId");

                    b.Property<string>("AppointmentBookingId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("AppointmentBookingId");

                    b.Property<DateTime?>("AppointmentDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("AppointmentDatetimeFrom")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime?>("AppointmentDatetimeTo")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("AppointmentSlotId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("AppointmentSlotStatus");

                    b.Property<string>("AppointmentStatus")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<Guid?>("BookingOrderId")
                        .HasColumnType("uuid")
                        .HasColumnName("BookingOrderId");

                    b.Property<int?>("BranchSource")
                        .HasColumnType("integer");

                    b.Property<string>("OrganizationLocationId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("BranchId");

                    b.Property<string>("QueueCode")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("ServiceGroupId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<int?>("ServiceGroupType")
                        .HasColumnType("integer")
                        .HasColumnName("ServiceGroup");

                    b.Property<string>("SourceBranchId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)");

                    b.Property<string>("SourceBranchLabel")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<decimal?>("SourcePrice")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<Guid?>("VisitId")
                        .HasColumnType("uuid")
                        .HasColumnName("visit_id");

                    b.HasKey("Id");

                    b.HasIndex("BookingOrderId");

                    b.ToTable("base_bookingsingleappointment", (string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingUserContact", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("BookingUserContactId");

                    b.Property<Guid?>("BookingOrderId")
                        .HasColumnType("uuid")
                        .HasColumnName("BookingOrderId");

                    b.Property<string>("CustomerCountryCode")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("CustomerEmail")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CustomerFirstName")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<string>("CustomerLastName")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)");

                    b.Property<DateTime?>("CustomerPassportDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CustomerPassportId")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("CustomerPhoneNumber")
                        .HasMaxLength(30)
                        .HasColumnType("varchar(30)");

                    b.Property<string>("CustomerPhoneNumberCode")
                        .HasMaxLength(5)
                        .HasColumnType("varchar(5)");

                    b.Property<DateTime?>("CustomerVisaDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CustomerVisaNumber")
                        .HasMaxLength(25)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("OtherDietaryRestrictions")
                        .HasMaxLength(40000)
                        .HasColumnType("varchar(40000)");

                    b.HasKey("Id");

                    b.HasIndex("BookingOrderId");

                    b.ToTable("base_bookingusercontact", (string)null);
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.TimeSlotTracking", b =>
                {
                    b.Property<long>("StartTimeStamp")
                        .HasColumnType("bigint")
                        .HasColumnName("start_timestamp");

                    b.Property<string>("Id")
                        .HasColumnType("varchar(255)")
                        .HasColumnName("Id");

                    b.Property<DateTime>("CreatedDateTime")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_datetime");

                    b.Property<long>("EndTimeStamp")
                        .HasColumnType("bigint")
                        .HasColumnName("end_timestamp");

                    b.Property<int>("Guest")
                        .HasColumnType("integer")
                        .HasColumnName("guest");

                    b.Property<string>("IsLocked")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("ResourceId")
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("resource_id");

                    b.Property<string>("ServiceGroupId")
                        .IsRequired()
                        .HasMaxLength(36)
                        .HasColumnType("varchar(36)")
                        .HasColumnName("service_group_id");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    b.Property<bool>("VIP")
                        .HasColumnType("boolean");

                    b.Property<int>("Walkin")
                        .HasColumnType("integer")
                        .HasColumnName("walkin");

                    b.Property<int>("WalkinBuffer")
                        .HasColumnType("integer")
                        .HasColumnName("walkin_buffer");

                    b.HasKey("StartTimeStamp");

                    b.ToTable((string)null);
                });

            modelBuilder.Entity("base_appointmentslot_location_vers", b =>
                {
                    b.HasOne("gardenor.lims.patientportal.Appointment.AppointmentSlots.AppointmentSlot", null)
                        .WithMany()
                        .HasForeignKey("AppointmentSlotId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("base_bookingsingleappointment", b =>
                {
                    b.HasOne("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", null)
                        .WithMany()
                        .HasForeignKey("BookingOrderId");
                });

            modelBuilder.Entity("base_bookingusercontact", b =>
                {
                    b.HasOne("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", null)
                        .WithMany()
                        .HasForeignKey("BookingOrderId");
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.AppointmentSlots.AppointmentSlot", b =>
                {
                    b.OwnsMany("gardenor.lims.patientportal.Appointment.AppointmentSlots.AppointmentSlotLocation", "AppointmentSlotLocations", b1 =>
                        {
                            b1.Property<string>("Id")
                                .HasMaxLength(36)
                                .HasColumnType("varchar(36)")
                                .HasColumnName("AppointmentSlotLocationId");

                            b1.Property<string>("AppointmentSlotId")
                                .IsRequired()
                                .HasMaxLength(36)
                                .HasColumnType("varchar(36)")
                                .HasColumnName("AppointmentSlotId");

                            b1.Property<string>("BranchId")
                                .HasMaxLength(50)
                                .HasColumnType("varchar(50)")
                                .HasColumnName("BranchId");

                            b1.Property<DateOnly>("LastUpdated")
                                .HasColumnType("date")
                                .HasColumnName("last_updated");

                            b1.Property<int>("MaxPatients")
                                .HasColumnType("integer")
                                .HasColumnName("max_patients");

                            b1.Property<string>("ResourceId")
                                .HasMaxLength(18)
                                .HasColumnType("varchar(18)")
                                .HasColumnName("ResourceId");

                            b1.Property<int>("Status")
                                .HasColumnType("integer")
                                .HasColumnName("status");

                            b1.Property<string>("UserStampId")
                                .HasMaxLength(18)
                                .HasColumnType("varchar(18)")
                                .HasColumnName("user_stamp_id");

                            b1.HasKey("Id");

                            b1.HasIndex("AppointmentSlotId");

                            b1.ToTable("base_appointmentslot_location_vers", (string)null);

                            b1.WithOwner()
                                .HasForeignKey("AppointmentSlotId");
                        });

                    b.Navigation("AppointmentSlotLocations");
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", b =>
                {
                    b.OwnsOne("gardenor.lims.patientportal.Appointment.Bookings.BookingUserContact", "BookingUserContact", b1 =>
                        {
                            b1.Property<string>("Id")
                                .HasMaxLength(36)
                                .HasColumnType("varchar(36)")
                                .HasColumnName("BookingUserContactId");

                            b1.Property<Guid?>("BookingOrderId")
                                .HasColumnType("uuid")
                                .HasColumnName("BookingOrderId");

                            b1.Property<string>("CustomerCountryCode")
                                .HasMaxLength(25)
                                .HasColumnType("varchar(25)");

                            b1.Property<string>("CustomerEmail")
                                .HasMaxLength(100)
                                .HasColumnType("varchar(100)");

                            b1.Property<string>("CustomerFirstName")
                                .HasMaxLength(255)
                                .HasColumnType("varchar(255)");

                            b1.Property<string>("CustomerLastName")
                                .HasMaxLength(255)
                                .HasColumnType("varchar(255)");

                            b1.Property<DateTime?>("CustomerPassportDate")
                                .HasColumnType("timestamp with time zone");

                            b1.Property<string>("CustomerPassportId")
                                .HasMaxLength(25)
                                .HasColumnType("varchar(25)");

                            b1.Property<string>("CustomerPhoneNumber")
                                .HasMaxLength(30)
                                .HasColumnType("varchar(30)");

                            b1.Property<string>("CustomerPhoneNumberCode")
                                .HasMaxLength(5)
                                .HasColumnType("varchar(5)");

                            b1.Property<DateTime?>("CustomerVisaDate")
                                .HasColumnType("timestamp with time zone");

                            b1.Property<string>("CustomerVisaNumber")
                                .HasMaxLength(25)
                                .HasColumnType("varchar(25)");

                            b1.Property<string>("OtherDietaryRestrictions")
                                .HasMaxLength(40000)
                                .HasColumnType("varchar(40000)");

                            b1.HasKey("Id");

                            b1.HasIndex("BookingOrderId");

                            b1.ToTable("base_bookingusercontact", (string)null);

                            b1.WithOwner()
                                .HasForeignKey("BookingOrderId");
                        });

                    b.Navigation("BookingUserContact");
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingSingleAppointment", b =>
                {
                    b.HasOne("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", null)
                        .WithMany()
                        .HasForeignKey("BookingOrderId");
                });

            modelBuilder.Entity("gardenor.lims.patientportal.Appointment.Bookings.BookingUserContact", b =>
                {
                    b.HasOne("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder", null)
                        .WithMany()
                        .HasForeignKey("BookingOrderId");
                });
#pragma warning restore 612, 618
        }
    }
}
