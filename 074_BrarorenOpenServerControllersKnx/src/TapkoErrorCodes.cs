/*
 * Numbers the driver's error codes, grouped by high byte into a 0x1xx block and a 0x2xx block,
 * with TRANSMIT_FAIL at 16 below both.
 */
using System;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    /// <summary>
    /// The error codes for the Newron KNX Tapko driver
    /// </summary>
    [Flags]
    public enum TapkoErrorCodes
    {
        TRANSMIT_FAIL = 16,
        APPL_STOP = 257, // 0001 0000 0001
        /// <summary>
        /// Members without a value take the previous one plus one, so NO_OBJ is 258 and TYPE_RANGE
        /// is 262, and NO_OF_VALUES is 271. Inserting a member here would shift every implicit
        /// value after it.
        /// </summary>
        NO_OBJ,
        NUMBER_EXP,
        VALUE_RANGE,
        COMMAND_END,
        TYPE_RANGE,
        TOO_MUCH_VALUES = 265, // 0001 0000 1001
        NUMBER_OR_COMMA = 267, // 0001 0000 1011
        NUMBER_OF_INDEX = 269, // 0001 0000 1101
        LINK_WRITE = 270, // 0001 0000 1110
        NO_OF_VALUES,
        SYNTAX_ERROR, // 0001 0001 0000
        STRING_EXP, // 0001 0001 0001
        STRING_SIZE, // 0001 0001 0010

        TYPE_EXPECTED = 528, // 0010 0001 0000
        ILLEGAL_OPERATION = 533, // 0010 0001 0101
        NO_PROP, // 0010 0001 0110
        IO_ELEMENT, // 0010 0001 0111
        RO, // 0010 0001 1000
        TYPE_MISMATCH, // 0010 0001 1001

        DPT_NOT_FOUND = 544, // 0010 0010 0000
        WRONG_PARAMETER, // 0010 0010 0001
        ACCESS_DENIED, // 0010 0010 0010
        NO_PARAMETER, // 0010 0010 0011
        TOO_MUCH_PARAMETER, // 0010 0010 0100
    }
}
