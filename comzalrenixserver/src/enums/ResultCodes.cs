using com.zalrenix.server.command;

namespace com.zalrenix.server.enums
{
	/// <summary>
	/// The result codes the client checks, under the values of command.ResponseResult.
	/// </summary>
	public static class ResultCodes
	{
		public const byte SUCCESS = ResponseResult.SUCCESS;
		public const byte BAD_REQUEST = ResponseResult.BAD_REQUEST;
		public const byte CONNECTION_RECOVERED = ResponseResult.SUCCESS_RECOVERED;
		public const byte CONNECTION_RECOVERABLE = ResponseResult.CONNECTION_ERROR_RECOVERABLE;
	}
}
