/*
 * Saves one player's score and reads the best scores, as DataHandler implements them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RenriRel.Shared.Models;

namespace RenriRel.DataAccess.Handlers
{
    public interface IDataHandler
    {
        Task UpdateScoreAsync(HighscoreEntryModel entry);
        Task<List<HighscoreEntryModel>> GetTopHighScoreEntriesAsync(int count);
    }
}
