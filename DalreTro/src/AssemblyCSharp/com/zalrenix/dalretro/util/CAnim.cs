/*
 * Holds a single shared string constant so every caller uses the same key spelling.
 */
using System;

namespace AssemblyCSharp.com.zalrenix.dalretro.util
{
	public static class CAnim
	{
		public const String CASINO_ENTRANCE = "casino_entrance";
	}
}
