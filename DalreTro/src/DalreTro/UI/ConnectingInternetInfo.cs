/*
 * Fieldless info struct whose Id matches ConnectingInternet.ID.
 */
using UnityEngine;

namespace DalreTro.UI 
{
	public struct ConnectingInternetInfo : UIInfo 
	{
		public string Id { get { return "connecting internet"; } }
	}
}
