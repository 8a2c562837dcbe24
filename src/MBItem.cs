/*
 * Fills a mailbox row from a present's data, and on receive tells the receiver to process the
 * present and remove the row. For achievement items, setItemInfo replaces the description with
 * fixed English text unless the localization language is Korean, and loads an icon from Resources
 * for that achievement. Friend soul items keep the given title and description and get no icon.
 * The index stored here is the value receive later sends back, so it must identify the present in
 * the receiver's list.
 */
using UnityEngine;

public class MBItem : MonoBehaviour {
	public int Index{
		get{
			return index;
		}
		set{
			index = value;
		}
	}

	public GameObject receiver;
	public UILabel		title;
	public UILabel		desc;
	
	public UITexture picture;

	private int index;

	/// <summary>
	/// Destroys the UITexture component right away when the row is destroyed.
	/// </summary>
	private void OnDestroy (){
		DestroyImmediate (picture);
	}

	/// <summary>
	/// Title and description are set before the switch. So the passed description stays for Korean,
	/// for SOULFROMFRIEND, and for any achievement type that has no case below, such as NONE.
	/// </summary>
	public void setItemInfo(GameObject _receiver, int _index, MbPresent.MBItemType _type, MbPresent.AchieveType _achtype, string _title, string _desc){
		receiver	= _receiver;
		index		= _index;
		title.text	= _title;
		desc.text	= _desc;

		switch (_type) {
		case MbPresent.MBItemType.ACHIEVEMENT:
			switch (_achtype) {
				case MbPresent.AchieveType.do_you_understand_the_game:
					// Any language other than Korean gets the fixed English text and loses the
					// passed description.
					if(Localization.language != "Korean"){
						desc.text = "Do You Like the Game?";
					}
					// The icon is loaded whatever the language; a missing resource path leaves
					// mainTexture null.
					picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_01");
					break;
				// Some icons are shared: achieve_02 for both soul types, achieve_03 for the four
				// running types, achieve_06 for both power types and achieve_07 for both
				// resurrection types.
				case MbPresent.AchieveType.soul:
					if(Localization.language != "Korean"){
						desc.text = "Soul";
					}
					picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_02");
					break;
				case MbPresent.AchieveType.souls_are_a_good_thing:
					if(Localization.language != "Korean"){
						desc.text = "Like Souls";
					}
					picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_02");
					break;
				case MbPresent.AchieveType.novice_runner:
					if(Localization.language != "Korean"){
					desc.text = "For Beginner";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_03");
				break;
			case MbPresent.AchieveType.run:
				if(Localization.language != "Korean"){
					desc.text = "Run";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_03");
				break;
			case MbPresent.AchieveType.athlete:
				if(Localization.language != "Korean"){
					desc.text = "Athlete";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_03");
				break;
			case MbPresent.AchieveType.steady_run:
				if(Localization.language != "Korean"){
					desc.text = "Steady Run";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_03");
				break;
			case MbPresent.AchieveType.soul_shards:
				if(Localization.language != "Korean"){
					desc.text = "Soul Pieces";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_04");
				break;
			// The medal icons are achieve_19 for bronze, achieve_20 for silver and achieve_21 for
			// gold, numbered apart from the rest.
			case MbPresent.AchieveType.bronze_medal:
				if(Localization.language != "Korean"){
					desc.text = "Bronze Medal";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_19");
				break;
			case MbPresent.AchieveType.basic_power:
				if(Localization.language != "Korean"){
					desc.text = "Normal Power";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_06");
				break;
			case MbPresent.AchieveType.super_power:
				if(Localization.language != "Korean"){
					desc.text = "Super Power";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_06");
				break;
			case MbPresent.AchieveType.resurrection:
				if(Localization.language != "Korean"){
					desc.text = "Revival";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_07");
				break;
			case MbPresent.AchieveType.two_times_resurrection:
				if(Localization.language != "Korean"){
					desc.text = "Revival Two Times";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_07");
				break;
			case MbPresent.AchieveType.item_power:
				if(Localization.language != "Korean"){
					desc.text = "Item Power";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_08");
				break;
			case MbPresent.AchieveType.evdenia_is_weird:
				if(Localization.language != "Korean"){
					desc.text = "Lucy Is Very Scary";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_09");
				break;
			case MbPresent.AchieveType.you_became_the_demon:
				if(Localization.language != "Korean"){
					desc.text = "Becoming a Devil";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_10");
				break;
			case MbPresent.AchieveType.i_am_fearless:
				if(Localization.language != "Korean"){
					desc.text = "I Am Brave";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_11");
				break;
			case MbPresent.AchieveType.playing_doctor:
				if(Localization.language != "Korean"){
					desc.text = "Let's Be a Nurse";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_12");
				break;
			case MbPresent.AchieveType.i_also_used_to_be_a_student:
				if(Localization.language != "Korean"){
					desc.text = "I Used to Be a Student";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_13");
				break;
			case MbPresent.AchieveType.silver_medal:
				if(Localization.language != "Korean"){
					desc.text = "Silver Medal";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_20");
				break;
			case MbPresent.AchieveType.gold_medal:
				if(Localization.language != "Korean"){
					desc.text = "Gold Medal";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_21");
				break;
			case MbPresent.AchieveType.novice_in_escape:
				if(Localization.language != "Korean"){
					desc.text = "Exit from the Beginner";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_15");
				break;
			case MbPresent.AchieveType.beginning_expert:
				if(Localization.language != "Korean"){
					desc.text = "Joining the Experts";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_16");
				break;
			case MbPresent.AchieveType.accepted_expert:
				if(Localization.language != "Korean"){
					desc.text = "Achieved Expert Recognition!";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_17");
				break;
			case MbPresent.AchieveType.accepted_legend:
				if(Localization.language != "Korean"){
					desc.text = "Achieved Legend Recognition!";
				}
				picture.mainTexture = Resources.Load<Texture2D>("AchiveIcon/achieve_18");
				break;
			}
		// Runs after every achievement case, including an unmatched type. It frees assets nothing
		// references any longer, such as an icon this row showed before a second call.
		Resources.UnloadUnusedAssets();
		break;
		// Friend souls keep the passed title and desc, and the picture is left unchanged.
		case MbPresent.MBItemType.SOULFROMFRIEND:
		break;
		}
	}

	/// <summary>
	/// Order matters: the receiver handles receive with this row's index before removeItem gets the
	/// row's GameObject.
	/// </summary>
	public void receive(){
		receiver.SendMessage ("receive", index);
		receiver.SendMessage ("removeItem", gameObject);
	}
}
