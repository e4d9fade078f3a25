/*
 * Sets up services and the request pipeline: a SQL Server database context, MVC with conventional
 * routing, an in-memory session and bound app settings. It then hands all of them to Autofac,
 * whose container becomes the application's service provider.
 */
using Autofac;
using Autofac.Extensions.DependencyInjection;
using RenriRel.DataAccess;
using RenriRel.Shared.Models;
using RenriRel.Web.Config;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace RenriRel.Web
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public IServiceProvider ConfigureServices(IServiceCollection services)
        {
            services.AddDbContext<RenriRelDatabaseContext>(options => options.UseSqlServer(Configuration.GetConnectionString(nameof(RenriRelDatabaseContext))));
            services.AddMvc(options => options.EnableEndpointRouting = false);
            services.AddDistributedMemoryCache();
            services.AddSession();
            services.Configure<AppSettings>(Configuration);
            services.AddOptions();

            var container = new ContainerBuilder();
            container.RegisterModule<AutoFacModule>();
            // Populate must run after every services.Add call, because anything added to the
            // collection later would not reach the Autofac container.
            container.Populate(services);
            return container.Build().Resolve<IServiceProvider>();
        }

        public void Configure(IApplicationBuilder app, IHostingEnvironment env, RenriRelDatabaseContext db)
        {
            // Pending migrations are applied at startup, before the pipeline below is built and
            // any request is served.
            db.Database.Migrate();
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
                app.UseBrowserLink();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
            }

            app.UseStaticFiles();
            // Session middleware comes before MVC so that controllers can read and write
            // HttpContext.Session.
            app.UseSession();
            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{controller=Home}/{action=Index}/{id?}");
            });
        }
    }
}
