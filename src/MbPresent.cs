/*
 * A serializable record of one mailbox present: its item kind, reward type, achievement, reward
 * amount and display texts. Only the constructor derives anything, building the title from the
 * item kind. The properties read and write every field directly.
 */
using UnityEngine;

[System.Serializable]
public class MbPresent {
	public enum MBItemType {
		ACHIEVEMENT, SOULFROMFRIEND
	}

	public enum PresentType	{
		Soul, Blood
	}

	/// <summary>
	/// The constructor casts integer IDs to these values by position, so reordering or inserting
	/// names changes which achievement an ID means; NONE is last.
	/// </summary>
	public enum AchieveType{
		do_you_understand_the_game,soul,novice_runner,soul_shards,run,souls_are_a_good_thing,athlete,bronze_medal,
		basic_power,super_power,resurrection,two_times_resurrection,item_power,steady_run,evdenia_is_weird,you_became_the_demon,i_am_fearless,playing_doctor,i_also_used_to_be_a_student,
		silver_medal,gold_medal,novice_in_escape,beginning_expert,accepted_expert,accepted_legend,NONE,
	}

	private MBItemType mbItemType;
	private PresentType presentType;
	private AchieveType achieveType;

	private int rwValue;
	private string strTitle;
	private string strDesc;

	public MbPresent(int _id, MBItemType _mbItemType, PresentType _presentType ,int _rwValue, string title ,string desc){
		// The cast does not check its range, so an ID past NONE gives an unnamed value.
		achieveType = (AchieveType) _id;
		mbItemType = _mbItemType;
		presentType = _presentType;
		rwValue = _rwValue;
		strDesc = desc;

		switch (_mbItemType) {
		case MBItemType.ACHIEVEMENT:
			strTitle = null;
			// This uses the device system language, not the localization setting MBItem checks.
			// The title parameter is ignored here; for example, a reward of 50 gives Reward - 50
			// Souls.
			if(Application.systemLanguage.ToString () == "Korean"){
				strTitle = "업적보상 - " + _rwValue + " 소울";
			} else {
				strTitle = "Reward - " + _rwValue + " Souls";
			}
			break;
		case MBItemType.SOULFROMFRIEND:
			// The suffix is appended to the given sender name; the rest of the sentence is left to
			// the description.
			strTitle = title + "님이";
			break;
		}
	}

	public MBItemType mMbItemType {
		get {
			return mbItemType;
		}
		set {
			mbItemType = value;
		}
	}
	public PresentType mPresentType {
		get {
			return presentType;
		}
		set {
			presentType = value;
		}
	}
	public AchieveType mAchieveType {
		get {
			return achieveType;
		}
		set {
			achieveType = value;
		}
	}
	public int RwValue {
		get {
			return rwValue;
		}
		set {
			rwValue = value;
		}
	}
	public string StrTitle {
		get {
			return strTitle;
		}
		set {
			strTitle = value;
		}
	}
	public string StrDesc {
		get {
			return strDesc;
		}
		set {
			strDesc = value;
		}
	}
}
