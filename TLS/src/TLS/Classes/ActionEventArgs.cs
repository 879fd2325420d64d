using System;

namespace TLS.Classes
{
	/// <summary>
	/// Used for pushing actions onto event queues
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ActionEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Store the action
		/// </summary>
		public Action<T> Action { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionEventArgs{T}"/> class.
		/// </summary>
		/// <param name="action">Action to save</param>
		public ActionEventArgs(Action<T> action)
		{
			// No null check is made, so a handler may receive a null Action.
			Action = action;
		}
	}
}
