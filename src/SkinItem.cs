/*
 * Skin entry that shows its Checked child while selected and forwards click, select and unselect
 * events as SendMessage calls. Sibling components such as StageSkinItem can handle them, and the
 * empty handlers here mean a receiver always exists.
 */
using UnityEngine;

public class SkinItem : CollectionItem<SkinItem> {
	
    void Awake()
    {
        SetCheckedMark( Selected );
    }

    void SetCheckedMark(bool active)
    {
        transform.Find("Checked").gameObject.SetActive(active);
    }

	protected override void OnItemClicked ()
	{
		SendMessage("OnClickSkinItem", this);
	}

	protected override void OnSelected ()
	{
		SetCheckedMark(Selected);
		SendMessage("OnSkinItemSelected", this);
	}

	protected override void OnUnselected ()
	{
		SetCheckedMark(Selected);
		SendMessage("OnSkinItemUnselected", this);
	}

	// callback
	void OnClickSkinItem(SkinItem item)
	{
	}

	// callback
	void OnSkinItemSelected(SkinItem item)
	{
	}	

	// callback
	void OnSkinItemUnselected(SkinItem item)
	{
	}

}
