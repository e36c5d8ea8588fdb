/*
 * Provides a chainable type switch: a value is wrapped in SwitchObject, tested with a Case<T> call
 * for each type, and the chain ends with Default. The first Case whose type matches runs its
 * action and returns null, which makes every later Case and Default skip; an unmatched Case passes
 * the wrapper on unchanged.
 */
using System;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    #region Tools
    namespace Tools
    {
        internal class SwitchObject
        {
            public object Object { get; private set; }

            public SwitchObject(object o)
            {
                Object = o;
            }
        }

        internal static class SwitchExtensions
        {
            public static SwitchObject Case<T>(this SwitchObject s, Action action) where T : class
            {
                if (s == null)
                {
                    return null;
                }
                // The as cast means a null wrapped value never matches any Case, so it falls
                // through to Default.
                T o = s.Object as T;
                if (o == null)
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
                T o = s.Object as T;
                if (o == null)
                {
                    return s;
                }
                action(o);
                return null;
            }
            /// <summary>
            /// The action runs only when the wrapper arrives non-null, that is, when no earlier
            /// Case matched.
            /// </summary>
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
    #endregion
}
