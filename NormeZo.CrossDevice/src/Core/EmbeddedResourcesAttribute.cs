using System;

namespace NormeZo.CrossDevice.Core
{
    /// <summary>
    /// Marks an assembly whose images are embedded resources.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class EmbeddedResourcesAttribute : Attribute
    {
    }
}
