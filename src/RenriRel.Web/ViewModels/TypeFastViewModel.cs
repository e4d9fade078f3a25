/*
 * Page model for the game view: the header texts plus the word list that HomeController also
 * copies into the player's session.
 */
using System.Collections.Generic;

namespace RenriRel.Web.ViewModels
{
    public class TypeFastViewModel
    {
        public string Header { get; set; }
        public string SubHeader { get; set; }
        public List<string> WordList { get; set; }

        public TypeFastViewModel()
        {
            
        }
    }
}
