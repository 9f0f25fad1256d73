/*
 * Start wires the Yes and No buttons of the DialogQuit child, so PopupDialogQuit works only after
 * Start has found the dialog. Each popup restarts the dialog at a tenth of its size and tweens it
 * to full size in 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 退出对话框。Yes quits the game, No closes the dialog.
/// </summary>
public class ControllerQuit : MonoBehaviour {

    private GameObject dialogQuit;

    void Start()
    {
        dialogQuit = transform.FindChild("DialogQuit").gameObject;
        dialogQuit.transform.FindChild("Yes").GetComponent<Button>().onClick.AddListener(Application.Quit);
        dialogQuit.transform.FindChild("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            dialogQuit.SetActive(false);
        });
    }

    //弹出退出对话框
    public void PopupDialogQuit()
    {
        dialogQuit.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        dialogQuit.SetActive(true);
        Tweener tweener = dialogQuit.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
        tweener.SetEase(Ease.OutBack);
    }
}
