/*
 * Keeps a collection of platform configurations with their IDs and a settable current one, chosen
 * directly or by ID. OnCurrentConfigChanged passes the new current configuration, and Remove
 * returns a success flag.
 */
using System;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.Platform
{
	public interface IPlatformConfigurationService
	{
		event Action<IPlatformConfiguration> OnCurrentConfigChanged;

		void Add(IPlatformConfiguration config);

		bool Remove(IPlatformConfiguration config);

		ICollection<IPlatformConfiguration> Configurations { get; }

		ICollection<string> ConfigurationIDs { get; }

		IPlatformConfiguration CurrentConfig { get; set; }

		void SetCurrentConfigByID(string id);

		int Count { get; }
	}
}
