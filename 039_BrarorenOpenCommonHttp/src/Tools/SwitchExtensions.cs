/*
 * Fluent switch on a type or a value: wrap a Type in SwitchType or an object in SwitchObject,
 * chain Case<T> calls, then end with Default. A Case that does not match returns the wrapper
 * unchanged, and a matching Case runs its action and returns null. Every later Case or Default
 * then receives null and does nothing, so only the first match runs, and Default runs only when no
 * Case matched. SwitchType matches by comparing Type.Name with typeof(T).Name, while SwitchObject
 * matches when the wrapped object converts to T with as.
 */
using System;

namespace Braroren.Open.Common.Http.Tools
{
    /// <summary>
    /// Implement an extension to be able to do a switch case of a type
    /// </summary>
    internal static class SwitchExtensions
    {
        public static SwitchType Case<T>(this SwitchType s, Action action) where T : class
        {
            if (s == null)
            {
                return null;
            }

            // Only the simple name is compared, without namespace or generic arguments, so
            // List<int> and List<string> both have the name List`1 and match each other.
            if (s.Type.Name != typeof(T).Name)
            {
                return s;
            }

            action();

            return null;
        }

        public static SwitchType Case<T>(this SwitchType s, Action<T> action) where T : class
        {
            if (s == null)
            {
                return null;
            }
            T t = s.Type as T;
            if (s.Type.Name != typeof(T).Name)
            {
                return s;
            }

            action(t);

            return null;
        }

        public static void Default(this SwitchType s, Action action)
        {
            if (s == null)
            {
                return;
            }

            action();
        }

        public static SwitchObject Case<T>(this SwitchObject s, Action action) where T : class
        {
            if (s == null)
            {
                return null;
            }

            // The as conversion succeeds for T itself, for a base class and for an implemented
            // interface, so a general Case placed before a specific one takes the match. A null
            // Object matches no Case, so Default runs.
            T t = s.Object as T;

            if (t == null)
            {
                return s;
            }

            action();

            return null;
        }

        public static SwitchObject Case<T>(this SwitchObject s, Action<T> action) where T : class
        {
            if (s == null)
            {
                return null;
            }
            T t = s.Object as T;
            if (t == null)
            {
                return s;
            }

            action(t);

            return null;
        }

        public static void Default(this SwitchObject s, Action action)
        {
            if (s == null)
            {
                return;
            }

            action();
        }
    }
}
