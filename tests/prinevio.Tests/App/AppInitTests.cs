using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autofac;
using Autofac.Core;
using Autofac.Core.Registration;
using prinevio.Sources.Bootstrap;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.App
{
	/// <summary>
	/// The app's start on the stand-in phone (its MainActivity: the platform services, then
	/// AppInit.Instance.Init() from the real modules, then the App): the container builds and no
	/// service it registers lacks a registration it depends on.
	/// </summary>
	public class AppInitTests
	{
		[Fact]
		public void EveryRegisteredServiceFindsWhatItDependsOn()
		{
			using (var start = new PhoneStart("appinit"))
			{
				Assert.DoesNotContain("the app has stopped", start.Phone.Screen());

				var container = AppInit.Instance.Init();
				var missing = new List<string>();
				foreach (var service in container.ComponentRegistry.Registrations.SelectMany(r => r.Services))
				{
					try
					{
						container.ResolveService(service);
					}
					catch (DependencyResolutionException e)
					{
						// A service whose constructor takes data its caller hands over, or throws without
						// the state its page brings, lacks no registration.
						var cause = MissingRegistration(e);
						if (cause != null)
							missing.Add(service.Description + ": " + cause);
					}
				}
				Assert.True(missing.Count == 0, string.Join("\n", missing.Distinct()));
			}
		}

		static string MissingRegistration(Exception e)
		{
			for (; e != null; e = e.InnerException)
			{
				if (e is ComponentNotRegisteredException)
					return e.Message;
				// A platform service the phone should have put in Forms' DependencyService.
				if (e.Message.Contains("returned null"))
					return e.Message;
				var parameter = Regex.Match(e.Message, @"Cannot resolve parameter '(\S+) ");
				if (parameter.Success && AppDomain.CurrentDomain.GetAssemblies()
						.Select(a => a.GetType(parameter.Groups[1].Value)).FirstOrDefault(t => t != null)?.IsInterface == true)
					return parameter.Groups[1].Value + " is not registered";
			}
			return null;
		}
	}
}
