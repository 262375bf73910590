/*
 * Registers the job profile manager, service and assembler as singletons, so every consumer of one
 * of these interfaces shares one instance per container. No arguments are wired by hand; Autofac
 * fills the constructors.
 */
using Autofac;
using prinevio.Sources.Model.JobProfile;
using prinevio.Sources.Services.JobProfile;
using prinevio.Sources.Services.JobProfile.Assemblers;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class JobProfileModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterType<JobProfileManager>()
                .As<IJobProfileManager>()
                .SingleInstance();
            
            builder.RegisterType<JobProfileService>()
                .As<IJobProfileService>()
                .SingleInstance();
            
            builder.RegisterType<JobProfileAssembler>()
                .As<IJobProfileAssembler>()
                .SingleInstance();
        }
    }
}
