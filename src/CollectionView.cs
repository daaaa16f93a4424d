using UnityEngine;

/// <summary>
/// The items below this object, of which at most one is selected.
/// </summary>
public class CollectionView<T> : MonoBehaviour where T : CollectionItem<T>
{
    public T[] Items => GetComponentsInChildren<T>(true);
}
