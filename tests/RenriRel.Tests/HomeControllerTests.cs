using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RenriRel.DataAccess.Handlers;
using RenriRel.Shared.Models;
using RenriRel.Web.Config;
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
            Assert.True(html.IndexOf("<span>Sveriges</span>") < html.IndexOf("<span>historia</span>"));
            Assert.Contains("<script src=\"/js/site.js\">", html);
        }

        [Fact]
        public async Task ValidateWordCountsRightWordsAlongTheListUntilTimeIsUp()
        {
            await Get("/");

            Assert.Equal("{\"data\":1}", await Get("/Home/ValidateWord?wordInput=Sveriges"));
            Assert.Equal("{\"data\":1}", await Get("/Home/ValidateWord?wordInput=wrong"));
            Assert.Equal("{\"data\":2}", await Get("/Home/ValidateWord?wordInput=%C3%A4r"));

            Cache.StartTime = Cache.StartTime.AddSeconds(-60);
            Assert.Equal("{\"data\":2}", await Get("/Home/ValidateWord?wordInput=beskrivningen"));
        }

        [Fact]
        public async Task SubmitScoreStoresTheRound()
        {
            await Get("/");
            await Get("/Home/ValidateWord?wordInput=Sveriges");
            await Get("/Home/ValidateWord?wordInput=wrong");

            Assert.Equal("{\"data\":\"Score registered for Bo\"}", await Get("/Home/SubmitScore?name=Bo&email=bo%40example.com"));

            using var db = ProgramFixture.CreateContext(_program.SqliteFile);
            var entry = db.HighscoreEntries.Single(e => e.Email == "bo@example.com");
            Assert.Equal(("Bo", 1, 2), (entry.Name, entry.NrOfCorrectWords, entry.NrOfTotalWords));
        }

        [Fact]
        public async Task HighscoreModalListsEntriesBestFirstWithoutEmail()
        {
            using (var db = ProgramFixture.CreateContext(_program.SqliteFile))
            {
                var handler = new DataHandler(db);
                await handler.UpdateScoreAsync(new HighscoreEntryModel { Name = "Second", Email = "second@example.com", NrOfCorrectWords = 40, NrOfTotalWords = 45 });
                await handler.UpdateScoreAsync(new HighscoreEntryModel { Name = "First", Email = "first@example.com", NrOfCorrectWords = 50, NrOfTotalWords = 52 });
            }

            var html = await Get("/Home/GetHighscoreModal");

            Assert.True(html.IndexOf("<td>First</td>") < html.IndexOf("<td>Second</td>"));
            Assert.Contains("<td>First</td>", html);
            Assert.DoesNotContain("example.com", html);
        }

        [Fact]
        public async Task ErrorShowsTheErrorPage()
        {
            var response = await _program.Client.GetAsync("/Home/Error");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("An error occurred while processing your request.", await response.Content.ReadAsStringAsync());
        }
    }
}
