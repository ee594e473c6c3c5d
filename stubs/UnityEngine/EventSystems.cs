// Stand-in for Unity's UnityEngine.EventSystems: pointer event data, handler interfaces and UIBehaviour.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 delta { get; set; }
	}

	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive () { return enabled && gameObject.activeInHierarchy; }
	}
}
