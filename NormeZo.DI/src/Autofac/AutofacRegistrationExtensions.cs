/*
 * Loads assemblies by name and registers the Autofac modules they contain, logging failures
 * through Serilog instead of letting them escape.
 */
using System;
using System.Reflection;
using Autofac;
using Serilog;

namespace NormeZo.DI.Autofac
{
  public static class AutofacRegistrationExtensions
  {
    public static global::Autofac.Core.Registration.IModuleRegistrar RegisterAssemblyModuleWithName(this global::Autofac.ContainerBuilder builder, string assemblyName)
    {
      try
      {
        Assembly a = LoadAssembly(assemblyName);
        global::Autofac.Core.Registration.IModuleRegistrar response = builder.RegisterAssemblyModules(a);
        return response;
      }
      catch (Exception ex)
      {
        Log.Error(ex, "unable to scan assemblies for modules");
      }
      // After a failure, an empty module registration is returned, so the caller still gets a
      // registrar.
      return builder.RegisterAssemblyModules(new Assembly[] { });
    }

    public static void RegisterAssemblyModulesWithNames(this global::Autofac.ContainerBuilder builder, string[] names)
    {
      // Each name is handled on its own, so a failing assembly is logged and the remaining names
      // are still processed.
      foreach (var n in names)
      {
        builder.RegisterAssemblyModuleWithName(n);
      }
    }

    static Assembly LoadAssembly(string name)
    {
      try
      {
        return Assembly.Load(new AssemblyName(name));
      }
      catch
      {
        // If the plain name fails to load, it is retried as a full name with neutral culture and a
        // null public key token.
        return Assembly.Load(
          new AssemblyName(string.Format("{0}, Culture=neutral, PublicKeyToken=null", name)));
      }
    }
  }
}
