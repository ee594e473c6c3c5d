/*
 * Shuffles a list of either card type in place. It copies the list to an array, runs a
 * Fisher–Yates pass with the given Random, and writes the result back.
 */
using System;
using System.Collections.Generic ;
using com.zalrenix.server.offline.meerkat;

public static class ShuffleDeck
{
	public static void Shuffle(System.Collections.Generic.List<Card> list, Random rnd)
	{
		var n = list.Count;
		var toShuffle = list.ToArray();
		// Counts n down from the list size to 2 and swaps slot n-1 with a random slot below n. For
		// 3 cards, slot 2 swaps with rnd.Next(3), then slot 1 swaps with rnd.Next(2).
		for (; n > 1; n--) { swap(toShuffle, n - 1, rnd.Next(n)); }
		for (var i = 0; i < toShuffle.Length; i++)
		{
			list[i] = (Card)toShuffle[i];
		}
	}
	
	public static void Shuffle(System.Collections.Generic.List<com.zalrenix.server.offline.handeval.Card> list, Random rnd)
	{
		var n = list.Count;
		var toShuffle = list.ToArray();
		for (; n > 1; n--) { swap(toShuffle, n - 1, rnd.Next(n)); }
		for (var i = 0; i < toShuffle.Length; i++)
		{
			list[i] = (com.zalrenix.server.offline.handeval.Card)toShuffle[i];
		}
	}
	
	static void swap(object[] arr, int i, int j)
	{
		var temp = arr[i];
		arr[i] = arr[j];
		arr[j] = temp;
	}
}
