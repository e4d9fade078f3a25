/*
 * Holds the high-score entries that the factory fetches for the _HighscoreModal partial view.
 */
using System.Collections.Generic;
using RenriRel.Shared.Models;

namespace RenriRel.Web.ViewModels
{
    public class TypeFastHighscoreViewModel
    {
        public List<HighscoreEntryModel> HighscoreEntries;
    }
}
