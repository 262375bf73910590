using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.View
{
	/// <summary>
	/// Exclusive command manager is used to execute functions in a exclusive way.
	/// When a command is executed:
	///  - while the command or any other command is executed, the command for self or
	///  for exclusive commands is disabled.
	///  - when the command is executing, the command cannot be called.
	///  
	/// 3 different type of commands are presents: (imagine that we have A, B and C that are commands.)
	///  - no exclusive command: Executes A, B and C in the same time  
	///  - world wide exclusive commands: Execute B, disable A, B and C. And wait B to finish. Next is enable A and C.
	///  - in exclusive commands: Execute A after the execution of A finish. Only A cannot be actived until is ended.
	///  Execute B after the execution of B finish. Only B cannot be actived until is ended.
	/// </summary>
	public interface IExclusiveCommandManager
	{
		/// <summary>
		/// Raised when commands become enabled or disabled, so bound buttons refresh.
		/// </summary>
		event EventHandler CanExecuteChanged;

		/// <summary>
		/// Runs the command under its exclusivity rule and completes when the command ends.
		/// </summary>
		Task ExecuteTask(ExclusiveRelayCommandObject commandObject);

		/// <summary>
		/// Synchronous counterpart of ExecuteTask.
		/// </summary>
		void ExecuteAction(ExclusiveRelayCommandObject commandObject);

		/// <summary>
		/// Same as ExecuteTask, with a typed parameter passed to the command.
		/// </summary>
		Task ExecuteTask<T>(ExclusiveRelayCommandObject<T> commandObject, T parameter);

		void ExecuteAction<T>(ExclusiveRelayCommandObject<T> commandObject, T parameter);

		/// <summary>
		/// False while this command, or a command exclusive with it, is running.
		/// </summary>
		bool CanExecute(ExclusiveRelayCommandObjectBase commandObject);
	}
}
