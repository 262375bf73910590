/*
 * Builds pages by reflection from a type and positional arguments. It tries the type's declared
 * non-static constructors, private ones included, and uses the first where each argument fits the
 * parameter at the same position and every parameter after them has a default value. Those
 * defaults are added to the argument list before the constructor is invoked. When no constructor
 * fits, it throws a general Exception naming the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.PageFactories
{
    public class PageFactory : IPageFactory
    {
        public Page Instanciate(Type pageType, object[] args) {
            // A null argument array is treated as empty, which matches a parameterless constructor
            // or one whose parameters all have defaults.
            args = args ?? new object[] { };

            foreach (var c in pageType.GetTypeInfo().DeclaredConstructors) {
                if (!c.IsStatic && IsConstructorMatch(c, args)) {
                    return CreatePage(c, args);
                }
            }
            throw new Exception($"Can't find constructor for {pageType}");       
        }

        private bool IsConstructorMatch(ConstructorInfo c, object[] args) {
            var parameters = c.GetParameters();
            // A constructor with fewer parameters than the arguments supplied can never match.
            if (args.Length > parameters.Length) {
                return false;
            }
            var j = 0;

            for (j = 0; j < args.Length; j++) {
                if (!IsTypeMatch(parameters[j].ParameterType, args[j]?.GetType())) {
                    return false;
                }
            }
            // Starts where the argument loop stopped, so only the parameters left without an
            // argument must have defaults.
            for (; j < parameters.Length; j++) {
                if (!parameters[j].HasDefaultValue) {
                    return false;
                }
            }
            return true;
        }

        private Page CreatePage(ConstructorInfo c, object[] args) {
            var constructorArgs = new List<object>(args);
            var parameters = c.GetParameters();

            // For example, a constructor (Page p, bool animated = true) called with [page] is
            // invoked with [page, true].
            for (var i = args.Length; i < parameters.Length; i++) {
                constructorArgs.Add(parameters[i].DefaultValue);
            }
            return (Page)c.Invoke(constructorArgs.ToArray());
        }

        private bool IsTypeMatch(Type expected, Type actual) {
            // A null argument carries no type, so it fits any class, interface or array parameter,
            // while value-type parameters reject it.
            if (actual == null) {
                var info = expected.GetTypeInfo();
                return info.IsClass || info.IsInterface || info.IsArray;
            }
            // Assignability accepts subclasses and interface implementations, and a value-type
            // argument fits an object parameter.
            return expected.GetTypeInfo().IsAssignableFrom(actual.GetTypeInfo());
        }
    }
}
