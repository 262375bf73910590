namespace SeldeTo.Connect.Tasks
{
    // Namespace of the connection tasks, imported by ConnectionExecutor and OAuth2DisconnectionTask.
    // None of its types is used any more: the task contracts (IConnectionTask, IDisconnectionTask)
    // and DisconnectionResult are declared in SeldeTo.Connect, the OAuth2 tasks in
    // SeldeTo.Connect.OAuth2.Tasks.
}
