/*
 * Writes and reads high-score rows through RenriRelDatabaseContext. UpdateScoreAsync looks a
 * player up by email and either inserts the entry or overwrites the stored row when the new game
 * has more correct words, then saves once. GetTopHighScoreEntriesAsync returns rows sorted by
 * correct words. Both methods use the one context passed in, so the same context instance sees
 * both the writes and the reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenriRel.Shared.Models;
using Microsoft.EntityFrameworkCore;

namespace RenriRel.DataAccess.Handlers
{
    public class DataHandler : IDataHandler
    {
        private readonly RenriRelDatabaseContext _context;

        public DataHandler(RenriRelDatabaseContext context)
        {
            _context = context;
        }

        public async Task UpdateScoreAsync(HighscoreEntryModel entry)
        {
            // Only the first row matching the email is considered, so a repeated email gets one
            // row as long as inserts go through this method.
            var existing = await _context.HighscoreEntries.FirstOrDefaultAsync(e => e.Email == entry.Email);

            if (existing == null)
            {
                // Add tracks the caller's object itself, so its Id is filled in by the database on
                // save.
                _context.HighscoreEntries.Add(entry);
            }
            else if (entry.NrOfCorrectWords > existing.NrOfCorrectWords)
            {
                // Equal or lower scores change nothing: with 5 stored, a new 3 or 5 is ignored and
                // a new 8 replaces the name and both counts, while Email and Id stay.
                existing.Name = entry.Name;
                existing.NrOfCorrectWords = entry.NrOfCorrectWords;
                existing.NrOfTotalWords = entry.NrOfTotalWords;
            }

            // Runs on every call and writes nothing when neither branch changed the context.
            await _context.SaveChangesAsync();
        }

        public Task<List<HighscoreEntryModel>> GetTopHighScoreEntriesAsync(int count)
        {
            // Rows with equal NrOfCorrectWords have no tie-break, so their order among themselves
            // is not fixed.
            return _context.HighscoreEntries
                .OrderByDescending(e => e.NrOfCorrectWords)
                .Take(count)
                .ToListAsync();
        }
    }
}
