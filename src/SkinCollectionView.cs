/*
 * Binds the generic CollectionView to SkinItem elements with nothing added.
 */
using UnityEngine;

public class SkinCollectionView : CollectionView<SkinItem> 
{
}
