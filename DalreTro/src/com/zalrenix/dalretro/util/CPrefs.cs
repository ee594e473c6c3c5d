/*
 * Empty class: it has only a parameterless constructor and no state.
 */
namespace com.zalrenix.dalretro.util
{
	public class CPrefs {

		public CPrefs()
		{
		}
		
		
	}
}
