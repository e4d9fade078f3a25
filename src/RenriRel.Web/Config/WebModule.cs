/*
 * Autofac module that maps the two view-model factory interfaces to their classes, with Autofac's
 * default per-dependency lifetime, so HomeController receives them through its constructor.
 */
using Autofac;
using RenriRel.Shared.Models;
using RenriRel.Web.ViewModelFactories;
using Microsoft.Extensions.Options;

namespace RenriRel.Web.Config
{
    public class WebModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TypeFastViewModelFactory>()
                .As<ITypeFastViewModelFactory>();

            builder.RegisterType<TypeFastHighscoreViewModelFactory>()
                .As<ITypeFastHighscoreViewModelFactory>();
        }
    }
}
