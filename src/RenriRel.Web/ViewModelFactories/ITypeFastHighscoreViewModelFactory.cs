/*
 * Abstraction for building the high-score view model asynchronously, resolved through Autofac.
 */
using System.Threading.Tasks;
using RenriRel.Web.ViewModels;

namespace RenriRel.Web.ViewModelFactories
{
    public interface ITypeFastHighscoreViewModelFactory
    {
        Task<TypeFastHighscoreViewModel> Create();
    }
}
