/*
 * Carries one highscore entry: a name, an email, and counts of correct and total words as plain
 * settable properties.
 */
namespace RenriRel.Shared.Models
{
    public class HighscoreEntryModel
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public int NrOfCorrectWords { get; set; }
        public int NrOfTotalWords { get; set; }
    }
}
