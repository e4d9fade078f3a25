/*
 * Runs a one-minute typing game over HTTP and records and lists high scores. Index starts a round
 * by copying the word list into session state. Each ValidateWord call then takes the next word and
 * counts it as correct if it equals the input. SubmitScore saves the counters through the data
 * handler, and GetHighscoreModal renders the top entries. State lives in the session as JSON, so a
 * handler that changes it must call StoreCache before returning; the _cache field only reuses the
 * loaded state within one request.
 */
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using RenriRel.DataAccess.Handlers;
using RenriRel.Shared.Models;
using RenriRel.Web.Config;
using RenriRel.Web.ViewModelFactories;
using RenriRel.Web.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace RenriRel.Web.Controllers
{
    public class HomeController : Controller
    {
        private readonly ITypeFastViewModelFactory _typeFastViewModelFactory;
        private readonly ITypeFastHighscoreViewModelFactory _typeFastHighscoreViewModelFactory;
        private readonly IDataHandler _dataHandler;
        private Cache _cache;

        public HomeController(ITypeFastViewModelFactory typeFastViewModelFactory, ITypeFastHighscoreViewModelFactory typeFastHighscoreViewModelFactory, IDataHandler dataHandler)
        {
            _typeFastViewModelFactory = typeFastViewModelFactory;
            _typeFastHighscoreViewModelFactory = typeFastHighscoreViewModelFactory;
            _dataHandler = dataHandler;
        }

        // The round of the player who sends the request, kept in the player's session.
        private Cache Cache => _cache ??= HttpContext.Session.GetString(nameof(Cache)) is string json
            ? JsonSerializer.Deserialize<Cache>(json)
            : new Cache { WordList = _typeFastViewModelFactory.Create().WordList.ToList() };

        private void StoreCache() => HttpContext.Session.SetString(nameof(Cache), JsonSerializer.Serialize(Cache));

        public IActionResult Index()
        {
            var vm = _typeFastViewModelFactory.Create();

            Cache.WordsCounter = 0;

            Cache.WordList = vm.WordList.ToList();
            StoreCache();

            return View(vm);
        }

        [HttpGet]
        public IActionResult ValidateWord(string wordInput)
        {
            // A counter of zero marks the first word of a round, since a fresh state starts at
            // zero and Index resets it. So the timer starts on the first submission, not when the
            // page loads.
            if (Cache.WordsCounter == 0)
            {
                Cache.StartTime = System.DateTime.Now;
                Cache.CorrectWordsCounter = 0;
            }

            Cache.WordsCounter++;

            // Words sent after 60 seconds still raise WordsCounter but are neither scored nor
            // removed. The check is strict, so a word at exactly start plus 60 seconds is already
            // outside.
            if (Cache.StartTime.AddSeconds(60) > System.DateTime.Now)
            {
                if (Cache.WordList.First() == wordInput) Cache.CorrectWordsCounter++;
                // Removing the head keeps the next expected word at index 0, whether or not the
                // input matched.
                Cache.WordList.RemoveAt(0);
            }
            StoreCache();

            return Json(new { data = Cache.CorrectWordsCounter });
        }

        [HttpGet]
        public async Task<IActionResult> SubmitScore(string name, string email)
        {
            try
            {
                // The counts come from the session state, not from the request; only name and
                // email come from the client.
                await this._dataHandler.UpdateScoreAsync(new HighscoreEntryModel
                {
                    Name = name,
                    Email = email,
                    NrOfCorrectWords = Cache.CorrectWordsCounter,
                    NrOfTotalWords = Cache.WordsCounter
                });
                return Json(new { data = $"Score registered for {name}" });
            }
            catch (System.Exception e)
            {
                // Any failure is written to the console and sent to the client as a message, so
                // the endpoint answers with JSON either way.
                System.Console.WriteLine(e);
                return Json(new { data = $"Failed to update db for {name}" });
            }
        }

        public async Task<IActionResult> GetHighscoreModal()
        {
            var vm = await _typeFastHighscoreViewModelFactory.Create();
            return PartialView("_HighscoreModal", vm);
        }

        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
