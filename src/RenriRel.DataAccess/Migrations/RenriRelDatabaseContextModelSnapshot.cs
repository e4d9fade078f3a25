using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace RenriRel.DataAccess.Migrations
{
    /// <summary>
    /// Provider-neutral: column types come from the provider in use, so SQL Server and SQLite both match it.
    /// </summary>
    [DbContext(typeof(RenriRelDatabaseContext))]
    public class RenriRelDatabaseContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity("RenriRel.Shared.Models.HighscoreEntryModel", b =>
            {
                b.Property<int>("Id").ValueGeneratedOnAdd();
                SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));
                b.Property<string>("Email");
                b.Property<string>("Name");
                b.Property<int>("NrOfCorrectWords");
                b.Property<int>("NrOfTotalWords");
                b.HasKey("Id");
                b.ToTable("HighscoreEntries");
            });
        }
    }
}
