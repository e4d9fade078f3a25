/*
 * Autofac module that binds IDataHandler to DataHandler, giving each resolution a new instance by
 * Autofac's default.
 */
using Autofac;
using RenriRel.DataAccess.Handlers;

namespace RenriRel.DataAccess.Config
{
    public class DataAccessModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DataHandler>()
                .As<IDataHandler>();
        }
    }
}
