/*
 * Flag values for HTTP verbs, each a separate bit so that verbs can be combined.
 */
using System;

namespace Braroren.Open.Common.Http
{
    [Flags]
    public enum HttpVerb
    {
        Get = 1,
        Post = 2,
        Put = 4,
        Delete = 8,
        Head = 16
    }
}
