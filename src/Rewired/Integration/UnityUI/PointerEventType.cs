/*
 * Tells mouse pointer events from touch ones, with explicit values 0 and 1.
 */
namespace Rewired.Integration.UnityUI {
    
    public enum PointerEventType {

        Mouse = 0,
        Touch = 1
    }
}
