/*
 * Builds the high-score view model by awaiting the data handler's query for ten top entries, so
 * the calling request waits for that query.
 */
using RenriRel.DataAccess.Handlers;
using RenriRel.Web.ViewModels;
using System.Threading.Tasks;

namespace RenriRel.Web.ViewModelFactories
{
    public class TypeFastHighscoreViewModelFactory : ITypeFastHighscoreViewModelFactory
    {
        private readonly IDataHandler _dataHandler;

        public TypeFastHighscoreViewModelFactory(IDataHandler dataHandler)
        {
            _dataHandler = dataHandler;
        }

        public async Task<TypeFastHighscoreViewModel> Create()
        {
            var viewModel = new TypeFastHighscoreViewModel();

            // The 10 is passed to the handler as the number of entries to fetch; the view gets
            // whatever list the handler returns.
            viewModel.HighscoreEntries = await _dataHandler.GetTopHighScoreEntriesAsync(10);

            return viewModel;
        }
    }
}
