/*
 * Abstraction for building the game page view model, including its word list.
 */
using RenriRel.Web.ViewModels;

namespace RenriRel.Web.ViewModelFactories
{
    public interface ITypeFastViewModelFactory
    {
        TypeFastViewModel Create();
    }
}
