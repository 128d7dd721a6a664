// Stand-in for UnityEngine.EventSystems.IPointerClickHandler: the host's click reaches it.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
