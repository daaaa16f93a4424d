using UnityEngine;

/// <summary>
/// An item of a CollectionView; selecting it first unselects the other items of its view.
/// </summary>
public abstract class CollectionItem<T> : MonoBehaviour where T : CollectionItem<T>
{
    private bool selected;

    public bool Selected
    {
        get { return selected; }
        set
        {
            if (selected == value)
            {
                return;
            }
            if (value)
            {
                // This item is still unselected here, so the loop leaves it alone.
                foreach (var item in GetComponentInParent<CollectionView<T>>().Items)
                {
                    item.Selected = false;
                }
            }
            selected = value;
            if (value)
            {
                OnSelected();
            }
            else
            {
                OnUnselected();
            }
        }
    }

    /// <summary>
    /// Called by the item's button.
    /// </summary>
    public void OnClick()
    {
        OnItemClicked();
    }

    protected abstract void OnItemClicked();

    protected abstract void OnSelected();

    protected abstract void OnUnselected();
}
