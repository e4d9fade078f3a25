using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace RenriRel.DataAccess.Migrations
{
    [DbContext(typeof(RenriRelDatabaseContext))]
    [Migration("20260801000000_CreateHighscoreEntries")]
    public class CreateHighscoreEntries : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Email gets no index or unique constraint, so one row per email depends only on the
            // lookup in DataHandler.UpdateScoreAsync.
            migrationBuilder.CreateTable(
                name: "HighscoreEntries",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    NrOfCorrectWords = table.Column<int>(nullable: false),
                    NrOfTotalWords = table.Column<int>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_HighscoreEntries", x => x.Id));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the table with all stored scores.
            migrationBuilder.DropTable(name: "HighscoreEntries");
        }
    }
}
