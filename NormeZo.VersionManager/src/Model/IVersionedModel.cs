/*
 * Reports the version number a model type is stored and upgraded under.
 */
using System;
namespace NormeZo.VersionManager.Model
{
	public interface IVersionedModel
	{
		int Version { get; }
	}
}
