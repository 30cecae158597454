/*
 * Exposes a menu panel's Animator "isOpen" bool as a property and stretches the panel onto its
 * anchors in Awake. Each frame it enables interaction and raycast blocking only while layer 0 is
 * in the "Open" state.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
    Animator animator;
    CanvasGroup canvasGroup;

    public bool isOpen {
        get {
            return animator.GetBool("isOpen");
        }
        set {
            animator.SetBool("isOpen", value);
        }
    }

    public void Awake() {
        animator = GetComponent<Animator>();
        canvasGroup = GetComponent<CanvasGroup>();

        RectTransform rectTransform = GetComponent<RectTransform>();
        rectTransform.offsetMax = rectTransform.offsetMin = Vector2.zero;
    }

    public void Update() {
        AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
        // While the panel transitions or sits closed, its state name is not "Open", so it ignores
        // input until the animation reaches that state.
        if (!currentState.IsName("Open")) {
            canvasGroup.interactable = canvasGroup.blocksRaycasts = false;
        } else {
            canvasGroup.interactable = canvasGroup.blocksRaycasts = true;
        }
    }
}
