using System.Collections.Generic;

/// <summary>
/// Item instances kept by kind for reuse; the checker tells which are free.
/// </summary>
public class ItemPool<T>
{
    public interface IsItemAvailable
    {
        bool IsItemAvailable(T item);
    }

    private readonly List<T>[] items;
    private readonly IsItemAvailable checker;

    public ItemPool(int kinds, int capacity, IsItemAvailable checker)
    {
        items = new List<T>[kinds];
        for (int i = 0; i < kinds; i++)
        {
            items[i] = new List<T>(capacity);
        }
        this.checker = checker;
    }

    /// <summary>
    /// The first free item of the kind, or default when none is free.
    /// </summary>
    public T GetAvailableItem(int kind)
    {
        foreach (var item in items[kind])
        {
            if (checker.IsItemAvailable(item))
            {
                return item;
            }
        }
        return default(T);
    }

    public void PushNewItemInstance(int kind, T item)
    {
        items[kind].Add(item);
    }
}
