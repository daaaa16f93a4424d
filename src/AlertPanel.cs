/*
 * Shows a modal alert holding either an instantiated prefab or a sprite built from a texture,
 * fills in its title, tips and confirm texts, and slides the panel up from 600 units below into
 * place over 0.2 seconds. Both public ShowAlert overloads create the item first and then pass on
 * to the private overload, which stores the confirm callback. OnConfirm closes the panel and then
 * runs the stored callback. The close tween's completion clears the callback, destroys the item
 * and hides the whole object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// 警告面板。
/// </summary>
public class AlertPanel : MonoBehaviour 
{
    [SerializeField] private Transform panel;
    [SerializeField] private Transform itemContainer;
    [SerializeField] private Text tipsText;
    [SerializeField] private Text titleText;
    [SerializeField] private Text confirmText;

    private GameObject item;
    private Action confirmCallback;

    /// <summary>
    /// 是否可以关闭。
    /// </summary>
	public bool Cancelable
    {
        // Reads and writes interactable of the Button on this same object, so a Button component
        // is needed here.
        get { return GetComponent<Button>().interactable; }
        set { GetComponent<Button>().interactable = value; }
    }

    /// <summary>
    /// 显示警告。
    /// </summary>
    public void ShowAlert(GameObject itemPrefab, string title, string tips, string confirm, Action confirmCallback)
    {
        item = Instantiate(itemPrefab, itemContainer);
        ShowAlert(title, tips, confirm, confirmCallback);
    }

    public void ShowAlert(Texture2D texture, Vector3 localScale, string title, string tips, string confirm, Action confirmCallback)
    {
        item = new GameObject("Image", new[] { typeof(Image) });
        item.transform.SetParent(itemContainer);
        // The sprite covers the whole texture, with its pivot at the center (0.5, 0.5).
        item.GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one * 0.5f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = localScale;

        ShowAlert(title, tips, confirm, confirmCallback);
    }

    private void ShowAlert(string title, string tips, string confirm, Action confirmCallback)
    {
        this.confirmCallback = confirmCallback;

        titleText.text = title;
        tipsText.text = tips;
        confirmText.text = confirm;

        gameObject.SetActive(true);
        panel.transform.localPosition = Vector3.down * 600;
        panel.DOLocalMove(Vector3.zero, 0.2f);
    }

    public void OnConfirm()
    {
        // The field is read before closing; it is cleared only once the close tween completes.
        var callback = confirmCallback;
        OnClose();
        if (callback != null)
        {
            callback();
        }
    }

    public void OnClose()
    {
        // Cleanup waits for the slide-out to finish, so the item stays visible during the 0.2
        // second animation.
        panel.DOLocalMove(Vector3.down * 600, 0.2f).onComplete = delegate
        {
            confirmCallback = null;
            Destroy(item);
            gameObject.SetActive(false);
        };
    }
}
