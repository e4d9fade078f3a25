using System;
using System.Collections.Generic;

namespace RenriRel.Web.Config
{
    public static class Cache
    {
        public static DateTime StartTime { get; set; }
        public static int CorrectWordsCounter { get; set; }
        public static int WordsCounter { get; set; }
        public static List<string> WordList { get; set; }
    }
}
