namespace com.zalrenix.dalretro.support
{
	/// <summary>
	/// Marks the components that receive a server client's callbacks (GCServer, MCServer).
	/// </summary>
	public interface IServer
	{
	}
}
