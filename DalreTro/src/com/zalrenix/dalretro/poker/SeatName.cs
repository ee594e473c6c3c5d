/*
 * Constant seat labels for small blind, big blind and XX.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.poker
{
public class SeatName {
    public const string SB    = "sb";
    public const string BB    = "bb";
    public const string XX    = "xx";
}
}
