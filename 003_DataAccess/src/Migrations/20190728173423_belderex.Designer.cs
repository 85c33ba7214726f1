using DataAccess.Repositories.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DataAccess.Migrations
{
    [DbContext(typeof(BelderexContext))]
    [Migration("20190728173423_belderex")]
    partial class belderex
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            modelBuilder.Entity("Entities.Models.Activity", b =>
                {
                    b.Property<int>("ActivityID")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActivityNumber");

                    b.Property<int>("MenuTrackID");

                    b.HasKey("ActivityID");

                    b.HasIndex("MenuTrackID");

                    b.ToTable("Activity");
                });

            modelBuilder.Entity("Entities.Models.Facility", b =>
                {
                    b.Property<string>("FacilityName")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.Property<string>("Email");

                    b.Property<string>("Phone1");

                    b.Property<string>("Phone2");

                    b.HasKey("FacilityName");

                    b.ToTable("Facility");
                });

            modelBuilder.Entity("Entities.Models.FacilityServices", b =>
                {
                    b.Property<int>("FacilityServiceID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("FacilityName")
                        .IsRequired();

                    b.Property<string>("Services");

                    b.HasKey("FacilityServiceID");

                    b.HasIndex("FacilityName");

                    b.ToTable("FacilityServices");
                });

            modelBuilder.Entity("Entities.Models.MedsFileCopy", b =>
                {
                    b.Property<int>("MedsFileCopyID")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("MemberMedstarInforceID");

                    b.Property<string>("MedsFile")
                        .IsRequired();

                    b.HasKey("MedsFileCopyID");

                    b.HasIndex("MemberMedstarInforceID");

                    b.ToTable("MedsFileCopy");
                });

            modelBuilder.Entity("Entities.Models.MemberMedstarInforce", b =>
                {
                    b.Property<int>("MemberMedstarInforceID")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ClientID");

                    b.Property<int>("InforcedMonth");

                    b.Property<int>("InforcedYear");

                    b.Property<string>("InforcedYearMonth")
                        .IsRequired();

                    b.Property<int>("MedstarMedsMemberNumber");

                    b.Property<string>("MedstarMedsYearMonth")
                        .IsRequired();

                    b.Property<int>("MedstarOriginalMemberNumber");

                    b.Property<string>("MemberMessage");

                    b.Property<int>("MonthEligible");

                    b.Property<int>("MonthsCovered");

                    b.Property<int>("NumberOfMonthsCopied");

                    b.HasKey("MemberMedstarInforceID");

                    b.ToTable("MemberMedstarInforce");
                });

            modelBuilder.Entity("Entities.Models.MemberMedstarInforceView", b =>
                {
                    b.Property<int>("MemberMedstarInforceViewID")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ClientID");

                    b.Property<string>("FTRemoved");

                    b.Property<int>("InforcedMonth");

                    b.Property<int>("InforcedYear");

                    b.Property<string>("InforcedYearMonth")
                        .IsRequired();

                    b.Property<int>("MedstarMedsMemberNumber");

                    b.Property<string>("MedstarMedsYearMonth")
                        .IsRequired();

                    b.Property<string>("MedstarSummary");

                    b.Property<int>("MemberMedstarInforceID");

                    b.Property<int>("MonthsCovered");

                    b.Property<string>("MpiLastChanged");

                    b.Property<int>("Mpm");

                    b.Property<int>("NumberOfMonthsCopied");

                    b.HasKey("MemberMedstarInforceViewID");

                    b.ToTable("MemberMedstarInforceView");
                });

            modelBuilder.Entity("Entities.Models.MenuTrack", b =>
                {
                    b.Property<int>("MenuTrackID")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("MedstarAStart");

                    b.Property<int>("MedstarASummary");

                    b.Property<int>("MedstarBStart");

                    b.Property<int>("MedstarBSummary");

                    b.Property<int>("MedstarCStart");

                    b.Property<int>("MedstarCSummary");

                    b.Property<int>("MedstarDStart");

                    b.Property<int>("MedstarDSummary");

                    b.Property<int>("MedstarEStart");

                    b.Property<int>("MedstarESummary");

                    b.Property<int>("MedstarPStart");

                    b.Property<int>("MedstarPSummary");

                    b.Property<int>("MenuCStart");

                    b.Property<int>("MenuCSummary");

                    b.Property<int>("MenuKStart");

                    b.Property<int>("MenuKSummary");

                    b.Property<int>("MenuMStart");

                    b.Property<int>("MenuMSummary");

                    b.Property<int>("MenuRStart");

                    b.Property<int>("MenuRSummary");

                    b.Property<int>("MenuWStart");

                    b.Property<int>("MenuWSummary");

                    b.Property<int>("MenuYStart");

                    b.Property<int>("MenuYSummary");

                    b.HasKey("MenuTrackID");

                    b.ToTable("MenuTrack");
                });

            modelBuilder.Entity("Entities.Models.Activity", b =>
                {
                    b.HasOne("Entities.Models.MenuTrack", "MenuTrack")
                        .WithMany()
                        .HasForeignKey("MenuTrackID")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Entities.Models.FacilityServices", b =>
                {
                    b.HasOne("Entities.Models.Facility", "Facility")
                        .WithMany()
                        .HasForeignKey("FacilityName")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Entities.Models.MedsFileCopy", b =>
                {
                    b.HasOne("Entities.Models.MemberMedstarInforce", "MemberMedstar")
                        .WithMany()
                        .HasForeignKey("MemberMedstarInforceID")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
