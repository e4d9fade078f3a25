/*
 * Tests DataHandler against a real SQLite database. xUnit builds a new instance for each test, so
 * every test gets its own temporary file, migrated to the current schema, and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RenriRel.DataAccess;
using RenriRel.DataAccess.Handlers;
using RenriRel.Shared.Models;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace RenriRel.Tests
{
    public sealed class DataHandlerTests : IDisposable
    {
        private readonly RenriRelDatabaseContext _db;
        private readonly DataHandler _handler;

        public DataHandlerTests()
        {
            _db = ProgramFixture.CreateContext(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
            // Applies the migration so the HighscoreEntries table exists before any handler call.
            _db.Database.Migrate();
            _handler = new DataHandler(_db);
        }

        /// <summary>
        /// Total words is always correct plus one, so a stored tuple such as ("A", 5, 6) shows that
        /// all three fields came from the same entry.
        /// </summary>
        private static HighscoreEntryModel Entry(string name, string email, int correct) =>
            new HighscoreEntryModel { Name = name, Email = email, NrOfCorrectWords = correct, NrOfTotalWords = correct + 1 };

        [Fact]
        public async Task TopEntriesAreBestFirstAndOnlyCountOfThem()
        {
            await _handler.UpdateScoreAsync(Entry("A", "a@example.com", 5));
            await _handler.UpdateScoreAsync(Entry("B", "b@example.com", 9));
            await _handler.UpdateScoreAsync(Entry("C", "c@example.com", 7));

            var top = await _handler.GetTopHighScoreEntriesAsync(2);

            // Scores 5, 9 and 7 with a count of 2 give B (9), then C (7), and A is left out.
            Assert.Equal(new[] { "B", "C" }, top.Select(e => e.Name));
        }

        private (string, int, int) StoredEntry()
        {
            // AsNoTracking reads the saved values from the database and not the instance the
            // handler keeps tracked, and Single fails if more than one row exists.
            var entry = _db.HighscoreEntries.AsNoTracking().Single();
            return (entry.Name, entry.NrOfCorrectWords, entry.NrOfTotalWords);
        }

        [Fact]
        public async Task SameEmailIsUpdatedOnlyByABetterGame()
        {
            await _handler.UpdateScoreAsync(Entry("A", "same@example.com", 5));
            // Both the lower score 3 and the equal score 5 must leave the first entry untouched.
            await _handler.UpdateScoreAsync(Entry("Worse", "same@example.com", 3));
            await _handler.UpdateScoreAsync(Entry("Equal", "same@example.com", 5));
            Assert.Equal(("A", 5, 6), StoredEntry());

            await _handler.UpdateScoreAsync(Entry("Better", "same@example.com", 8));
            Assert.Equal(("Better", 8, 9), StoredEntry());
        }

        public void Dispose()
        {
            // Removes the temporary database file before the context is released.
            _db.Database.EnsureDeleted();
            _db.Dispose();
        }
    }
}
