/*
 * EF Core context whose HighscoreEntries set backs DataHandler and the migration.
 */
using RenriRel.Shared.Models;
using Microsoft.EntityFrameworkCore;

namespace RenriRel.DataAccess
{
    public class RenriRelDatabaseContext : DbContext
    {
        public RenriRelDatabaseContext(DbContextOptions<RenriRelDatabaseContext> options) : base(options)
        {
        }

        public DbSet<HighscoreEntryModel> HighscoreEntries { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The key is named as a string, so it matches the Id column the migration creates.
            modelBuilder.Entity<HighscoreEntryModel>().Property<int>("Id");
            modelBuilder.Entity<HighscoreEntryModel>().HasKey("Id");
        }
    }
}
