/*
 * Signals that the private table buy-in popup was dismissed; its Id never changes.
 */
using UnityEngine;
using DalreTro.UI;

	public struct PrivateTableBuyInCloseEvent:UIEvent 
	{
		public const string PRIVATE_TABLE_BUYIN_CLOSE_EVENT = "private table buyin close event";

		public string Id
		{
			get
			{
				return PRIVATE_TABLE_BUYIN_CLOSE_EVENT;
			}
		}
	}
