/*
 * Single-member contract that gives out a ResourceManager, implemented by both provider classes.
 */
using System.Resources;

namespace NormeZo.Localization.Services.Resources
{
    public interface IResourceManagerProvider
    {
        ResourceManager ResourceManager { get; }
    }
}
