/*
 * Spawns the next stance whenever the player stands on one. Each spawn picks a random prefab
 * index, reuses an inactive instance of it from the pool or instantiates a new one, places it on
 * the other side and higher up, then sends it OnStanceSpawn. StepUnit is published statically so
 * jump charge can be converted into height.
 */
using UnityEngine;

/// <summary>
/// 踏板生成器。
/// </summary>
public class StanceGenerator : MonoBehaviour, ItemPool<GameObject>.IsItemAvailable
{
    [SerializeField]
    private GameObject[] stageItemPrefabs;
    [SerializeField]
    private float stepUnit = 0.5f;
    [SerializeField]
    private RangeIntSerializable stepRange;

    private int stancesCount;
    private ItemPool<GameObject> stageItems;

    /// <summary>
    /// 步伐单位。 
    /// </summary>
    public static float StepUnit
    {
        get;
        private set;
    }
    
    /// <summary>
    /// The pool treats inactive objects as free, so deactivating a stance returns it for reuse.
    /// </summary>
    bool ItemPool<GameObject>.IsItemAvailable.IsItemAvailable(GameObject item)
    {
        return item.activeSelf == false;
    }

    void Start () 
    {
        stageItems = new ItemPool<GameObject>(stageItemPrefabs.Length, 3, this);
        stancesCount = 0;
        StepUnit = stepUnit;
	}

    void OnStance(Stance stance)
    {
        var free = GetFreeStance();
        free.prev = stance;
        var position = stance.transform.position;
        var mid = MainGameController.Instance.MidX;
        // A stance right of MidX sends the next one to x 0, otherwise to 2 × MidX.
        position.x = position.x > mid ? 0 : mid * 2;
        float stepY = stepUnit * this.RandomRange(stepRange.start, stepRange.end);
        // Post-increment: the first ten spawns use fixed heights of 2 to 11 step units (1 to 5.5
        // with unit 0.5); later ones use the random step.
        if (stancesCount++ < 10)
        {
            stepY = stepUnit * (stancesCount + 1);
        }
        position.y += stepY;
        free.transform.position = position;
        free.gameObject.SetActive(true);
        free.BroadcastMessage("OnStanceSpawn");
    }

    private Stance GetFreeStance()
    {
        int index = this.RandomRange(0, stageItemPrefabs.Length);
        var item = stageItems.GetAvailableItem(index);
        if(item == null)
        {
            item = Instantiate(stageItemPrefabs[index], transform);
            stageItems.PushNewItemInstance(index, item);
        }
        return Stance.GetStanceFromObject(item);
    }
}
