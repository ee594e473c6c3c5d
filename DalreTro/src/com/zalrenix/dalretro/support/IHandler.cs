namespace com.zalrenix.dalretro.support
{
	/// <summary>
	/// Marks the classes that parse server replies (ResponseHandler and its subclasses).
	/// </summary>
	public interface IHandler
	{
	}
}
