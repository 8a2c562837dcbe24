/*
 * Shows the stored mail presents as rows in a grid and credits their soul or blood rewards to the
 * saved totals. Start builds one row per entry in DataManager.i.MbPresents and hands each row this
 * object and its list index. receive and allReceive credit rewards, drop entries and save, while
 * removeItem and rePositionGrid close the gap a removed row leaves. Row indices must keep matching
 * list positions, because receive looks entries up by index and removing one shifts every later
 * entry down by one.
 */
using UnityEngine;

public class MailBoxControl : MonoBehaviour {
    public GameObject receiver;
    public GameObject itemsGrid;
    public GameObject mbItem;

    void Start() {
        setMBItems();
    }

    void OnDestroy() {
        removeItemList();
    }

    public void setReceiver( GameObject _receiver ) {
        receiver = _receiver;
    }

    private void removeItemList() {
        if (itemsGrid.transform.childCount > 0) {
            foreach (Transform child in itemsGrid.transform) {
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Rows are stacked 180 units apart from local y 0, so the third present (index 2) sits at y =
    /// -360. Each row keeps its index so that a later receive call can find its entry.
    /// </summary>
    private void setMBItems() {
        if (DataManager.i.MbPresents == null)
            return;
        removeItemList();

        int index = 0;
        GameObject prefab = Resources.Load("MBItem", typeof(GameObject)) as GameObject;
        foreach (MbPresent mData in DataManager.i.MbPresents) {
            GameObject item = NGUITools.AddChild(itemsGrid, prefab);
            item.GetComponent<MBItem>().setItemInfo( gameObject, index, mData.mMbItemType, mData.mAchieveType, mData.StrTitle, mData.StrDesc);
            item.transform.localPosition = new Vector3(0, -180 * index, 0);
            item.transform.localScale = new Vector3(1, 1, 1);
            index++;
        }
        itemsGrid.GetComponent<UIGrid>().ConstrainWithinPanel();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Credits only the Soul and Blood types; an entry of any other type is removed with no reward.
    /// RemoveAt shifts the later entries down, so the rows must be renumbered by rePositionGrid
    /// before another row calls in with its index.
    /// </summary>
    public void receive( int index ) {
        MbPresent mData = DataManager.i.MbPresents[index];
        
        if (mData.mPresentType == MbPresent.PresentType.Soul) {
            DataManager.i.TotalSoul += mData.RwValue;
            MenuControl.i.soulQty.text = DataManager.i.TotalSoul.ToString();
        } else if( mData.mPresentType == MbPresent.PresentType.Blood ) {
            DataManager.i.TotalBlood += mData.RwValue;
            MenuControl.i.bloodQty.text = DataManager.i.TotalBlood.ToString();
        }

        mData = null;
        DataManager.i.MbPresents.RemoveAt( index );
        DataManager.i.SaveMbPresents();
        DataManager.i.SaveSoulData();
    }

    public void removeItem( GameObject _object ) {
        // Detaching first takes the row out of the grid's children at once, because Destroy only
        // takes effect at the end of the frame; without it, rePositionGrid would still count and
        // place the dying row.
        _object.transform.parent = null;
        Destroy( _object );
       
        rePositionGrid();
    }

    public void rePositionGrid() {
        // Renumbers rows 0 to n-1 so each row's Index again equals its entry's position in
        // MbPresents. For example, removing row 1 of three moves the old row 2 up to y = -180 and
        // gives it Index 1.
        for (int i = 0; i < itemsGrid.transform.childCount; i++) {
            Transform ob = itemsGrid.transform.GetChild(i);
            if (i > 0) {
                Transform obJectasr = itemsGrid.transform.GetChild(i - 1);
                // Each row is placed 180 below the one before it, as when the list was built.
                ob.localPosition = new Vector3(ob.localPosition.x, obJectasr.localPosition.y - 180.0f, ob.localPosition.z);
            } else {
                ob.localPosition = new Vector3(ob.localPosition.x, 0, ob.localPosition.z);
            }
            ob.GetComponent<MBItem>().Index = i;
        }
    }

    public void close() {
        receiver.SendMessage( "closeMailBox" );
    }

    /// <summary>
    /// Credits every present in one pass, then clears the list, saves both stores and removes every
    /// row, so no index renumbering is needed here.
    /// </summary>
    public void allReceive() {
        if (DataManager.i.MbPresents == null)
            return;

        for (int i = 0; i < DataManager.i.MbPresents.Count; i++) {
            MbPresent mData = DataManager.i.MbPresents[i];
            if (mData.mPresentType == MbPresent.PresentType.Soul) {
                DataManager.i.TotalSoul += mData.RwValue;
                MenuControl.i.soulQty.text = DataManager.i.TotalSoul.ToString();
            } else if (mData.mPresentType == MbPresent.PresentType.Blood) {
                DataManager.i.TotalBlood += mData.RwValue;
                MenuControl.i.bloodQty.text = DataManager.i.TotalBlood.ToString();
            }
            
        }

        DataManager.i.MbPresents.Clear();
        DataManager.i.SaveMbPresents();
        DataManager.i.SaveSoulData();
        DcUtil.removeAllChild (itemsGrid);
    }
}
