/*
 * A tips overlay created from a prefab under the canvas; any key press or touch closes it, runs
 * the optional callback and destroys it.
 */
using UnityEngine;
using System;

public class TipsPanel : MonoBehaviour
{
    private System.Action closeCallback;

    private void Update()
    {
        // touchCount above zero includes touches still held, not only new ones.
        if(Input.anyKeyDown || Input.touchCount > 0)
        {
            ClosePanel();
        }
    }

    private void ClosePanel()
    {
        gameObject.SetActive(false);
        if(closeCallback != null)
        {
            closeCallback();
        }

        Destroy(gameObject);
    }

    public void ShowPanel(System.Action closeCallback = null)
    {
        this.closeCallback = closeCallback;
        gameObject.SetActive(true);
    }

    public static TipsPanel GetPanel(GameObject tipsPanelPrefab, Canvas canvas)
    {
        // The caller still has to call ShowPanel to store a callback and activate it.
        return Instantiate(tipsPanelPrefab, canvas.transform).GetComponent<TipsPanel>();
    }
}
