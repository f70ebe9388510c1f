// Stand-in for UnityEngine.EventSystems: the click interface; the host passes the event data.
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
