/*
 * Round state for one player: HomeController stores it as JSON in the session between requests to
 * time and score typing.
 */
using System;
using System.Collections.Generic;

namespace RenriRel.Web.Config
{
    public class Cache
    {
        public DateTime StartTime { get; set; }
        public int CorrectWordsCounter { get; set; }
        public int WordsCounter { get; set; }
        public List<string> WordList { get; set; }
    }
}
