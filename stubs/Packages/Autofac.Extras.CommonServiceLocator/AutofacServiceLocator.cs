// Stand-in for Autofac.Extras.CommonServiceLocator: AutofacServiceLocator, the common service
// locator (CommonServiceLocator 2.0.5) resolving from an Autofac container.
using System;
using System.Collections.Generic;
using System.Linq;
using global::Autofac;
using global::CommonServiceLocator;

namespace Autofac.Extras.CommonServiceLocator
{
	public class AutofacServiceLocator : ServiceLocatorImplBase
	{
		readonly IComponentContext _container;

		/// <summary>
		/// A null container is accepted here, unlike the package, which throws
		/// ArgumentNullException at once.
		/// </summary>
		public AutofacServiceLocator(IComponentContext container)
		{
			_container = container;
		}

		protected override object DoGetInstance(Type serviceType, string key) =>
			key != null ? _container.ResolveNamed(key, serviceType) : _container.Resolve(serviceType);

		protected override IEnumerable<object> DoGetAllInstances(Type serviceType) =>
			((System.Collections.IEnumerable)_container.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).Cast<object>();
	}
}
