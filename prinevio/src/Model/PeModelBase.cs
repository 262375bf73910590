/*
 * Base for models that raise property change notifications. OnPropertyChanged takes the calling
 * member's name when none is given, and raises nothing when no handler is attached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NormeZo.Utils.Extensions.Events;

namespace prinevio.Sources.Model
{
    public abstract class PeModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected PeModelBase()
        {
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Virtual so that derived models can detach more handlers than the PropertyChanged
        /// subscribers cleared here.
        /// </summary>
        public virtual void UnregisterAllHandlers()
        {
            this.ClearAllPropertyChangedDelegates();
        }
    }
}
