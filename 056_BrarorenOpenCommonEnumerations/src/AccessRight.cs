/*
 * Bit flags Read 1, Write 2 and Delete 4 combine by OR; ReadOnly equals Read.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum AccessRight
    {
        Read = 1,
        Write = 2,
        Delete = 4,
        ReadOnly = Read
    }
}
