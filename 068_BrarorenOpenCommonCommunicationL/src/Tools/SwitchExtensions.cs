using System;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts.Tools
{
    ///<summary>
    /// SwitchExtensions Class
    ///</summary>
    internal static class SwitchExtensions
    {

        ///<summary>
        ///Case extension method
        ///</summary>
        ///<param name="s">S object to extend</param>
        ///<param name="action">Action parameter</param>
        ///<returns>Switch object</returns>
        public static SwitchObject Case<T>(this SwitchObject s, Action action) where T:class
        {
            // A null switch means an earlier case already matched, so later cases and the default
            // are skipped.
            if (s == null)
                return null;

            T o = s.Object as T;

            // A failed cast, including a null Object, passes the switch on unchanged to the next
            // case.
            if (o == null)
                return s;

            action();
            // Returning null after a match ends the chain, so at most one action runs.
            return null;
        }

        ///<summary>
        ///Case extension method
        ///</summary>
        ///<param name="s">S object to extend</param>
        ///<param name="action">Action parameter</param>
        ///<returns>Switch object</returns>
        public static SwitchObject Case<T>(this SwitchObject s, Action<T> action) where T: class
        {
            if (s == null)
                return null;

            T o = s.Object as T;

            if (o == null)
                return s;

            action(o);
            return null;
        }

        ///<summary>
        ///Default extension method
        ///</summary>
        ///<param name="s">S object to extend</param>
        ///<param name="action">Action parameter</param>
        public static void Default(this SwitchObject s, Action action)
        {
            // Default runs only when no earlier case matched; a null here means one already did.
            if (s == null)
                return;

            action();
        }
    }
}
