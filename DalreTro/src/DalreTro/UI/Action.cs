/*
 * Lists player moves stored as byte values, FOLD as 0 through NONE as 6.
 */
using System;

namespace DalreTro.UI
{
    public enum Action : byte
    {
        FOLD,
        CALL,
        RAISE,
        BET,
        CHECK,
        ALL_IN,
        NONE
    }
}
