/*
 * Plain property bags that describe a command for exclusive relay execution: an asynchronous
 * delegate, a synchronous delegate and a CanExecute predicate, plus a Domain string from the base
 * class. The generic variant passes a typed parameter to each delegate, and nothing here runs the
 * delegates or checks which ones are set.
 */
using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.View
{
    public class ExclusiveRelayCommandObjectBase
    {
        public ExclusiveRelayCommandObjectBase()
        { }

        public string Domain { get; set; }
    }

    public class ExclusiveRelayCommandObject : ExclusiveRelayCommandObjectBase
    {
        public ExclusiveRelayCommandObject()
        {
            
        }
        public Func<Task> ExecuteTask { get; set; }

        public Action ExecuteAction { get; set; }

        public Func<bool> CanExecute { get; set; }
    }

    public class ExclusiveRelayCommandObject<T> : ExclusiveRelayCommandObjectBase
    {
        public ExclusiveRelayCommandObject()
        {

        }
        public Func<T, Task> ExecuteTask { get; set; }

        public Action<T> ExecuteAction { get; set; }

        public Func<T, bool> CanExecute { get; set; }
    }
}
