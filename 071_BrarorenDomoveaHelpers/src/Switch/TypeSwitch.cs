using System;
using System.Diagnostics;

namespace Braroren.Domovea.Helpers.Switch
{
    /// <summary>
    /// The type switch Helper
    /// </summary>
    public static class TypeSwitch
    {
        #region Public Methods and Operators

        /// <summary>
        /// Check the source type and raises the assigned case
        /// </summary>
        [DebuggerStepThrough]
        public static void Do(this object source, params CaseAction[] cases)
        {
            // Get the type of the source
            Type type = source as Type ?? source.GetType();

            // Check all actions
            foreach (CaseAction entry in cases)
            {
                // Check if matches
                if (entry.IsDefault || type == entry.Target)
                {
                    // Execute the case action
                    entry.Action(source);
                    // Only the first hit runs, so a Default listed before a typed case shadows it;
                    // matching is exact type equality, so subclasses fall through.
                    break;
                }
            }
        }

        /// <summary>
        /// Create a case action with source
        /// </summary>
        [DebuggerStepThrough]
        public static CaseAction Case<T>(Action action)
        {
            // The source is dropped.
            return new CaseAction { Action = x => action(), Target = typeof(T) };
        }

        /// <summary>
        /// Create a case action with source
        /// </summary>
        [DebuggerStepThrough]
        public static CaseAction Case<T>(Action<T> action)
        {
            return new CaseAction { Action = x => action((T)x), Target = typeof(T) };
        }

        /// <summary>
        /// Create a default action
        /// </summary>
        [DebuggerStepThrough]
        public static CaseAction Default(Action action)
        {
            return new CaseAction { Action = x => action(), IsDefault = true };
        }

        #endregion
    }
}
