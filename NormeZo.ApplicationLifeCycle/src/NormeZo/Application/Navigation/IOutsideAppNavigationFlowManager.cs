/*
 * Declares one parameterless event, OnNavigationResume, for subscribers to observe.
 */
using System;

namespace NormeZo.Application.Navigation
{
	public interface IOutsideAppNavigationFlowManager
	{
		event Action OnNavigationResume;
	}
}
