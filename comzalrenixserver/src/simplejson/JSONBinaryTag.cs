/*
 * Tags each kind of JSON node with a fixed number, from Array at 1 to FloatValue at 7.
 */
using System;

namespace com.zalrenix.server.simplejson
{
    public enum JSONBinaryTag
    {

        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
