/*
 * Root Autofac module that Startup registers; loading it pulls in the data-access registrations
 * and then the web-layer factory registrations.
 */
using Autofac;
using RenriRel.DataAccess.Config;

namespace RenriRel.Web.Config
{
    public class AutoFacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterModules(builder);
        }

        private static void RegisterModules(ContainerBuilder builder)
        {
            builder.RegisterModule<DataAccessModule>();
            builder.RegisterModule<WebModule>();
        }
    }
}
