/*
 * Exposes the native application lifecycle as plain events for create, destroy, resume, pause,
 * start and stop. Extra resume and pause events carry ExtraLifeCycleEventArgs.
 */
using System;

namespace SeldeTo.Core.Services.LifeCycle.Native
{
    public interface INativeLifeCycleService
    {
        event EventHandler OnNativeAppCreate;
        event EventHandler OnNativeAppDestroy;
        event EventHandler OnNativeAppResume;
        event EventHandler OnNativeAppPause;
        event EventHandler OnNativeAppStart;
        event EventHandler OnNativeAppStop;
        event EventHandler<ExtraLifeCycleEventArgs> OnExtraAppResume;
        event EventHandler<ExtraLifeCycleEventArgs> OnExtraAppPause;
    }
}
