/*
 * Builds the game page model with fixed header texts and the shared GameConstants word list.
 * HomeController calls ToList on it before removing words, which leaves this list untouched.
 */
using RenriRel.Shared.Constants;
using RenriRel.Web.ViewModels;

namespace RenriRel.Web.ViewModelFactories
{
    public class TypeFastViewModelFactory : ITypeFastViewModelFactory
    {
        public TypeFastViewModel Create()
        {
            return new TypeFastViewModel()
            {
                Header = "Type Fast!",
                SubHeader = "Type as fast as you can!",
                WordList = GameConstants.WordList
            };
        }
    }
}
