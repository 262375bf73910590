/*
 * Adapts two task-producing delegates into a model update strategy. One delegate covers the
 * whole-update path and the other a single-model request. Each call invokes the matching delegate
 * and starts the task it returns on the default scheduler.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager.Updater.Strategy
{
    public class CustomModelUpdateStrategy : IModelUpdateStrategy
    {
        private readonly Func<IUpdatableModel<ModelStatus>, Task>     _updateRequestTaskFactoryDelegate;
        private readonly Func<long, bool, Task>                       _updateAllTaskFactoryDelegate;

        public CustomModelUpdateStrategy(Func<long, bool, Task> updateAllTaskFactory, Func<IUpdatableModel<ModelStatus>, Task> updateSingleTaskFactory) {
            _updateAllTaskFactoryDelegate = updateAllTaskFactory;
            _updateRequestTaskFactoryDelegate = updateSingleTaskFactory;
        }

        public Task UpdateAll(long sleepTime = -1, bool forceUpdate = true) {
            // The delegate must return a task that has not been started. Task.Start throws
            // InvalidOperationException on a task that is already running or finished.
            Task task = _updateAllTaskFactoryDelegate.Invoke(sleepTime, forceUpdate);
            task.Start(TaskScheduler.Default);
            // The factory's task ends when its inner work has finished, so awaiting this waits for
            // the update.
            return task;
        }

        public Task RequestUpdate(IUpdatableModel<ModelStatus> model) {
            // The same contract holds here: the single-model delegate must return an unstarted
            // task.
            Task task = _updateRequestTaskFactoryDelegate.Invoke(model);
            task.Start(TaskScheduler.Default);
            return task;
        }
    }
}
