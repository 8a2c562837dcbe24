/*
 * Places a single existing instance of each pickup along corridor pieces as the run distance
 * grows, and keeps flags recording which have already been placed. SpawnItem and SpawnEventItem
 * move an item to a corridor's position plus an offset, then hand it to ArrangeItem, which turns
 * it to the direction that Corridors reports for that corridor. Distances are read from
 * DataControl.i.distance, truncated to int. Update re-arms the blood item at intervals.
 * ResetStageItems clears only the common-item flags, while ResetItems clears every flag; both call
 * Reset on each item's PlayItem component.
 */
using UnityEngine;



public class PlayItems : MonoBehaviour {
    /// <summary>
    /// Set in Awake so that callers can reach this spawner without a lookup.
    /// </summary>
    public static PlayItems i;
    
    public GameObject itemShield;
    public GameObject itemBooster;
    public GameObject itemMagnet;
    public GameObject itemSlow;
    public GameObject itemSoul;
    public GameObject itemScore;
    public GameObject itemBlood;
    public GameObject itemEventHat;
    public GameObject itemEventSkull;
    public GameObject itemEventPumpkin;
    public GameObject itemEventBok;
    
	/// <summary>
	/// itemSpawned250 covers distances 250 to 499 and itemSpawned covers 500 and up; each lets one
	/// common item through per window until a reset clears it.
	/// </summary>
	public bool itemSpawned250 = false;
	public bool itemSpawned = false;
	public bool bloodSpawned = false;
	public bool eventHatSpawned = false;
	public bool eventSkullSpawned = false;
	public bool eventPumpkinSpawned = false;
	public bool eventBokSpawned = false;

    void Awake () {
        i = this;
    }

    void Update () {
		if(bloodSpawned == true){
        	// Re-arms the blood item only past 4000, in the first 50 units of each 3000-unit cycle
        	// offset by 1000. For example, 4001 to 4049 gives (3001..3049) % 3000, which is 1..49,
        	// so it re-arms; the next windows are 7000 to 7049 and 10000 to 10049.
        	if((int)DataControl.i.distance > 4000 && ((int)DataControl.i.distance - 1000) % 3000 < 50){
            	bloodSpawned = false;
            }
        }
    }

	public void SpawnItem(GameObject c){
        // Places nothing for a null corridor, during the tutorial stage, or when the corridor
        // carries any of the nine listed tags.
        if(c == null || Corridors.i.stageTutorial == true || c.gameObject.tag == "NewL" || c.gameObject.tag == "NewR" || c.gameObject.tag == "NewT" || c.gameObject.tag == "OverL" || c.gameObject.tag == "OverR" || c.gameObject.tag == "OverT" || c.gameObject.tag == "OldL" || c.gameObject.tag == "OldR" || c.gameObject.tag == "OldT"){
            return;
        }

        // blood skull
        if(bloodSpawned == false && (int)DataControl.i.distance > 1000){
            // The offset is applied before ArrangeItem rotates around the corridor, so it turns
            // with the corridor direction.
            itemBlood.transform.position = c.transform.position + new Vector3(0,2.5f,-10);
            ArrangeItem(itemBlood, c);

            bloodSpawned = true;
        }

        // No common item is placed before 250, but the blood check above has already run.
        if((int)DataControl.i.distance < 250){
            return;
        }

        // common items
        if((itemSpawned == false && (int)DataControl.i.distance >= 500) || (itemSpawned250 == false && (int)DataControl.i.distance < 500)){
            // The integer overload excludes the upper bound, so r is 0 to 5.
            int r = Random.Range(0,6);

            switch(r){
                case 0:
                    itemShield.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemShield, c);
                    break;
                case 1:
                    itemBooster.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemBooster, c);
                    break;
                case 2:
                    itemMagnet.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemMagnet, c);
                    break;
                case 3:
                    if(Corridors.i.currentStage < 6){
                        // Returning here before stage 6 sets neither flag, so a later call in the
                        // same window rolls again.
                        return;
                    }
                    itemSlow.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemSlow, c);
                    break;
                case 4:
                    itemSoul.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemSoul, c);
                    break;
                case 5:
                    itemScore.transform.position = c.transform.position + new Vector3(0, 2.5f, -5);
                    ArrangeItem(itemScore, c);
                    break;
            }

            // The flag is chosen from the distance at this moment, matching the window tested
            // above.
            if((int)DataControl.i.distance < 500){
                itemSpawned250 = true;
            } else {
                itemSpawned = true;
            }
        }
	}

    public void SpawnEventItem(GameObject c){
        // Event items are placed only while CheckEvent returns "Seol".
        if(DataControl.i.CheckEvent() != "Seol"){
            return;
        }

        // golden bok-jo
        if(eventBokSpawned == false && c != null && (c.tag == "NewS" || c.tag == "OverS" || c.tag == "OldS")){
            // The window is the first 69 units after 300 and after each further 500: 301 to 369,
            // 800 to 869, 1300 to 1369. Once placed, the flag stays set until ResetItems, so only
            // the first qualifying call places it.
            if((int)DataControl.i.distance > 300 && ((int)DataControl.i.distance - 300) % 500 < 70){
                itemEventBok.transform.position = c.transform.position + new Vector3(0,2.5f,15);
                ArrangeItem(itemEventBok, c);

                eventBokSpawned = true;
            }
        }
    }

    /// <summary>
    /// The caller must position the item first. Every item except the one tagged "Blood" gets a
    /// fixed base orientation, and then the item is swung around the corridor by 90 degrees per
    /// cDir step (1 gives 0, 2 gives 90, 3 gives 180, 4 gives 270). Any other value leaves it
    /// unrotated. RotateAround moves both position and rotation, so the caller's offset is turned
    /// as well.
    /// </summary>
    public void ArrangeItem(GameObject i, GameObject c){
        if(i.tag != "Blood"){
            i.transform.eulerAngles = new Vector3(90,-180,0);
        }

        if(Corridors.i.cDir(c) == 1){
            i.transform.RotateAround(c.transform.position, Vector3.up, 0);
        }

        if(Corridors.i.cDir(c) == 2){
            i.transform.RotateAround(c.transform.position, Vector3.up, 90);
        }

        if(Corridors.i.cDir(c) == 3){
            i.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(Corridors.i.cDir(c) == 4){
            i.transform.RotateAround(c.transform.position, Vector3.up, 270);
        }
    }

    /// <summary>
    /// Gives each item below height 5 a half turn around the corridor's position; items at 5 or
    /// above are left as they are.
    /// </summary>
    public void RotateItems(GameObject c){
        // common items
        if(itemShield.transform.position.y < 5){
            itemShield.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemBooster.transform.position.y < 5){
            itemBooster.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemMagnet.transform.position.y < 5){
            itemMagnet.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemSlow.transform.position.y < 5){
            itemSlow.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemSoul.transform.position.y < 5){
            itemSoul.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemScore.transform.position.y < 5){
            itemScore.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemBlood.transform.position.y < 5){
            itemBlood.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }



        // event items
        if(itemEventHat.transform.position.y < 5){
            itemEventHat.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemEventSkull.transform.position.y < 5){
            itemEventSkull.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemEventPumpkin.transform.position.y < 5){
            itemEventPumpkin.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }

        if(itemEventBok.transform.position.y < 5){
            itemEventBok.transform.RotateAround(c.transform.position, Vector3.up, 180);
        }
    }

    /// <summary>
    /// Clears only the common-item flags, so blood and event items that were already placed are not
    /// offered again.
    /// </summary>
    public void ResetStageItems(){
        itemSpawned250 = false;
        itemSpawned = false;
        
        itemShield.GetComponent<PlayItem>().Reset();
        itemBooster.GetComponent<PlayItem>().Reset();
        itemMagnet.GetComponent<PlayItem>().Reset();
        itemSlow.GetComponent<PlayItem>().Reset();
        itemSoul.GetComponent<PlayItem>().Reset();
        itemScore.GetComponent<PlayItem>().Reset();
        itemBlood.GetComponent<PlayItem>().Reset();
        itemEventHat.GetComponent<PlayItem>().Reset();
        itemEventSkull.GetComponent<PlayItem>().Reset();
        itemEventPumpkin.GetComponent<PlayItem>().Reset();
        itemEventBok.GetComponent<PlayItem>().Reset();
    }

    /// <summary>
    /// Clears all seven spawn flags, so every item can be placed again under its distance rules.
    /// </summary>
    public void ResetItems(){
        itemSpawned250 = false;
        itemSpawned = false;
        bloodSpawned = false;
        eventHatSpawned = false;
        eventSkullSpawned = false;
        eventPumpkinSpawned = false;
        eventBokSpawned = false;
        
        itemShield.GetComponent<PlayItem>().Reset();
        itemBooster.GetComponent<PlayItem>().Reset();
        itemMagnet.GetComponent<PlayItem>().Reset();
        itemSlow.GetComponent<PlayItem>().Reset();
        itemSoul.GetComponent<PlayItem>().Reset();
        itemScore.GetComponent<PlayItem>().Reset();
        itemBlood.GetComponent<PlayItem>().Reset();
        itemEventHat.GetComponent<PlayItem>().Reset();
        itemEventSkull.GetComponent<PlayItem>().Reset();
        itemEventPumpkin.GetComponent<PlayItem>().Reset();
        itemEventBok.GetComponent<PlayItem>().Reset();
    }
}
