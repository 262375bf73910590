/*
 * Defines a model that raises property-change notifications and exposes an untyped status and a
 * settable dirty flag.
 */
using System.ComponentModel;

namespace SeldeTo.Core.Model
{
    public interface IBasicModel : INotifyPropertyChanged
    {
        object Status { get; }
        bool IsDirty { get; set; }
    }
}
