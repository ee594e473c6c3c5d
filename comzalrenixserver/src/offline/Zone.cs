using System;
using com.zalrenix.server.command;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// The offline zone: its adaptor answers the client's zone requests, and a response it sends
	/// on its own (such as my_info after a hand) goes to the client through responseListener.
	/// </summary>
	public class Zone : IZone
	{
		private BaseZoneAdaptor adaptor;
		private Action<ResponseMessage> responseListener;

		public Zone(Action<ResponseMessage> responseListener)
		{
			this.responseListener = responseListener;
		}

		public BaseZoneAdaptor Adaptor
		{
			get
			{
				return adaptor;
			}
			set
			{
				adaptor = value;
			}
		}

		/// <summary>
		/// A zone response carrying the description (JSON text) as its payload.
		/// </summary>
		public ResponseMessage getClientResponse(IUser user, byte resultCode, string description)
		{
			byte[] payLoad = StringHelperClass.GetBytes(description);
			return new ResponseMessage(MessageTypeCode.RESPONSE, resultCode, RequestType.ZONE_REQUEST, ReservedType.TCP, PayloadTypeCode.JSON, payLoad.Length, payLoad);
		}

		public void SendClientResponse(IUser user, byte resultCode, string description)
		{
			responseListener(getClientResponse(user, resultCode, description));
		}
	}
}
