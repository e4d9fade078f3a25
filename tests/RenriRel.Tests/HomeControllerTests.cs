/*
 * Drives the real web app over HTTP through one ProgramFixture shared by every test in this class,
 * so all of them use the same server, the same SQLite file and the same client. That client keeps
 * cookies, so its requests share one session. One test builds HomeController directly with an
 * in-memory session so that it can set the round's start time. Several tests first request "/"
 * before calling ValidateWord or SubmitScore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using RenriRel.DataAccess.Handlers;
using RenriRel.Shared.Models;
using RenriRel.Web.Config;
using RenriRel.Web.Controllers;
using RenriRel.Web.ViewModelFactories;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Xunit;

namespace RenriRel.Tests
{
    public class HomeControllerTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture _program;

        public HomeControllerTests(ProgramFixture program)
        {
            _program = program;
        }

        private Task<string> Get(string url) => _program.Client.GetStringAsync(url);

        [Fact]
        public async Task IndexShowsHeaderWordsAndScript()
        {
            var html = await Get("/");

            Assert.Contains("<h1>Type Fast!</h1>", html);
            Assert.Contains("Type as fast as you can!", html);
            Assert.Contains("<span>Sveriges</span>", html);
            // The words must appear in list order, with Sveriges before historia.
            Assert.True(html.IndexOf("<span>Sveriges</span>") < html.IndexOf("<span>historia</span>"));
            Assert.Contains("<script src=\"/js/site.js\">", html);
        }

        [Fact]
        public async Task ValidateWordCountsEachPlayersRightWordsAlongTheList()
        {
            await Get("/");

            // The response holds the running count of correct words: a right word raises it to 1
            // and a wrong word leaves it at 1.
            Assert.Equal("{\"data\":1}", await Get("/Home/ValidateWord?wordInput=Sveriges"));
            Assert.Equal("{\"data\":1}", await Get("/Home/ValidateWord?wordInput=wrong"));
            // A new HttpClient carries no session cookie, so this second player is counted
            // separately and starts from its own first word.
            using (var otherPlayer = new HttpClient { BaseAddress = _program.Client.BaseAddress })
            {
                await otherPlayer.GetStringAsync("/");
                Assert.Equal("{\"data\":1}", await otherPlayer.GetStringAsync("/Home/ValidateWord?wordInput=Sveriges"));
            }
            // The first player's count goes on from 1 to 2, so the other player's request did not
            // touch it. The word is sent as percent-encoded UTF-8.
            Assert.Equal("{\"data\":2}", await Get("/Home/ValidateWord?wordInput=%C3%A4r"));
        }

        [Fact]
        public void ValidateWordStopsCountingWhenTimeIsUp()
        {
            // Builds a session in memory so the test can seed the round state directly, without
            // going through HTTP.
            var session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "player",
                TimeSpan.FromMinutes(20), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            // Seeds a round that began 60 seconds ago with 2 correct words, stored as JSON under
            // the key "Cache".
            session.SetString(nameof(Cache), JsonSerializer.Serialize(new Cache
            {
                StartTime = DateTime.Now.AddSeconds(-60), WordsCounter = 3, CorrectWordsCounter = 2, WordList = new List<string> { "beskrivningen" }
            }));
            // Only the view model factory is supplied and the other two dependencies are null, so
            // ValidateWord must succeed without them.
            var controller = new HomeController(new TypeFastViewModelFactory(), null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext { Session = session } }
            };

            // A word that matches the list still gives 2, not 3, once the 60 seconds have passed.
            Assert.Equal("{\"data\":2}", JsonSerializer.Serialize(((JsonResult)controller.ValidateWord("beskrivningen")).Value));
        }

        [Fact]
        public async Task SubmitScoreStoresTheRound()
        {
            await Get("/");
            await Get("/Home/ValidateWord?wordInput=Sveriges");
            await Get("/Home/ValidateWord?wordInput=wrong");

            // The URL carries "@" percent-encoded as %40. The round above had one right word in
            // two attempts.
            Assert.Equal("{\"data\":\"Score registered for Bo\"}", await Get("/Home/SubmitScore?name=Bo&email=bo%40example.com"));

            // A separate context on the fixture's SQLite file reads what the app saved, with the
            // values ("Bo", 1, 2).
            using var db = ProgramFixture.CreateContext(_program.SqliteFile);
            var entry = db.HighscoreEntries.Single(e => e.Email == "bo@example.com");
            Assert.Equal(("Bo", 1, 2), (entry.Name, entry.NrOfCorrectWords, entry.NrOfTotalWords));
        }

        [Fact]
        public async Task HighscoreModalListsEntriesBestFirstWithoutEmail()
        {
            // Seeds rows through DataHandler on the shared file. The context is disposed before
            // the request, so the app reads committed data.
            using (var db = ProgramFixture.CreateContext(_program.SqliteFile))
            {
                var handler = new DataHandler(db);
                // The lower score is inserted first, so the order check proves sorting by score
                // and not by insert order.
                await handler.UpdateScoreAsync(new HighscoreEntryModel { Name = "Second", Email = "second@example.com", NrOfCorrectWords = 40, NrOfTotalWords = 45 });
                await handler.UpdateScoreAsync(new HighscoreEntryModel { Name = "First", Email = "first@example.com", NrOfCorrectWords = 50, NrOfTotalWords = 52 });
            }

            var html = await Get("/Home/GetHighscoreModal");

            Assert.True(html.IndexOf("<td>First</td>") < html.IndexOf("<td>Second</td>"));
            Assert.Contains("<td>First</td>", html);
            // No email address may reach the page.
            Assert.DoesNotContain("example.com", html);
        }

        [Fact]
        public async Task ErrorShowsTheErrorPage()
        {
            var response = await _program.Client.GetAsync("/Home/Error");

            // The error page is served with status 200.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("An error occurred while processing your request.", await response.Content.ReadAsStringAsync());
        }
    }
}
