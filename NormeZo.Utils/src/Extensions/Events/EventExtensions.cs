/*
 * Detaches every handler from a named instance event through reflection. It reads the delegate
 * from a field with the event's name, then calls the event's remove accessor once for each handler
 * in the invocation list. ClearAllPropertyChangedDelegates applies this to PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace NormeZo.Utils.Extensions.Events
{ 
    public static class EventExtensions
    {
        public static void ClearAllDelegates(this object owner, string eventName)
        {
            if (owner == null)
            {
                throw new ArgumentNullException();
            }
            if (string.IsNullOrWhiteSpace(eventName))
            {
                throw new ArgumentException("Event name cannot be null or empty.", nameof(eventName));
            }

            Type ownerType = owner.GetType();
            EventInfo eventInfo = ownerType.GetEvent(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (eventInfo == null)
            {
                throw new ArgumentException("The object " + ownerType.Name + " does not have an event with the name \"" + eventName + "\".", nameof(eventName));
            }

            FieldInfo fieldInfo = eventInfo.DeclaringType.GetField(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // When the declaring type has no field with the event's name, nothing is removed and
            // no error is raised.
            if (fieldInfo != null)
            {
                MulticastDelegate handlerDelegate = fieldInfo.GetValue(owner) as MulticastDelegate;
                if (handlerDelegate != null)
                {
                    // GetInvocationList returns a separate array, so removing handlers inside the
                    // loop does not disturb the iteration.
                    foreach (Delegate del in handlerDelegate.GetInvocationList())
                    {
                        // GetRemoveMethod(true) also returns a non-public remove accessor; each
                        // handler goes through that accessor rather than the field being cleared
                        // directly.
                        eventInfo.GetRemoveMethod(true).Invoke(owner, new object[] { del });
                    }
                }
            }
        }

        public static void ClearAllPropertyChangedDelegates<T>(this T owner) where T : INotifyPropertyChanged
        {
            owner.ClearAllDelegates(nameof(INotifyPropertyChanged.PropertyChanged));
        }

    }
}
