using UnityEngine;

public class StageSkinItem : GameSkinItemBase {

	// callback of SkinItem
	private void OnSkinItemSelected(SkinItem item) {
        // Reached by name through SkinItem's SendMessage, so renaming this method silently breaks
        // selection.
        MainGameController.Instance.PrepareStage(SkinPrefab);
	}

	// callback of SkinItem
	private void OnSkinItemUnselected(SkinItem item) {
	}
}
