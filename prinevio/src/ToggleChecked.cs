/*
 * Declares a delegate that takes a pressed state and an asynchronous callback.
 */
using System;
using System.Threading.Tasks;

public delegate void ToggleChecked(bool isPressed, Func<Task> callBack);
