namespace DalreTro.Server
{
	/// <summary>
	/// Marks the component that signs the player in (AuthManager).
	/// </summary>
	public interface ILogIn
	{
	}
}
