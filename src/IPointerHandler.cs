using UnityEngine.EventSystems;

/// <summary>
/// ポインターのイベントをすべて受け取る
/// </summary>
public interface IPointerHandler : IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler {
}
