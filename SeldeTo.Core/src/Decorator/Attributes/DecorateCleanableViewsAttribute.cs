using System;

namespace SeldeTo.Core.Decorator.Attributes
{
    /// <summary>
    /// Marks a page class as having cleanable views. It carries no data and nothing in this
    /// library reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DecorateCleanableViewsAttribute : Attribute
    {
    }
}
