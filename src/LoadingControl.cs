/*
 * Shows random gameplay tips while the Game scene loads in the background. OnEnable picks a first
 * tip and starts the loading coroutine. The coroutine polls the async load each frame and swaps in
 * a second tip once progress passes 10 percent and a third once it passes 50, each different from
 * the earlier ones. setTip hides every tip object, shows the chosen one, switches between two tab
 * layouts and fills that layout's title, name and icon in Korean or English, depending on the
 * system language.
 */
using UnityEngine;
using System.Collections;

public class LoadingControl : MonoBehaviour {
	public GameObject tabContent1;
	public GameObject tabContent2;

	public UILabel title1;
	public UILabel name1;
	public UISprite iconItem1;
	public UILabel title2;
	public UILabel name2;
	public UISprite iconItem2;

	/// <summary>
	/// Indexed by tip id, so it needs an entry for each id from 0 to 21 or setTip throws an
	/// IndexOutOfRangeException.
	/// </summary>
	public GameObject[] tipDesc;
	
	/// <summary>
	/// Counts the tip swaps made so far (0, 1 or 2); each swap checks it so that it runs only once.
	/// </summary>
	private int curTip;
	private float percent;
	/// <summary>
	/// Tips shown so far, in order; later picks are re-rolled until they differ from these.
	/// </summary>
	int[] tipId = new int[3];

	void OnEnable () {
		tipId[0] = tipId[1] = tipId[2] = 0;
		// Random.Range with int arguments excludes the upper bound, so ids run from 0 to 21,
		// matching the cases in setTip.
		tipId[0] = Random.Range(0,22);
		setTip(tipId[0]);

		startLoading();
	}
	
	void startLoading(){
		System.GC.Collect();
		StartCoroutine(loadLevelAsync("Game"));
	}
	
	IEnumerator loadLevelAsync(string name){
		AsyncOperation async = Application.LoadLevelAsync(name);
		
		while (!async.isDone){
			// progress runs from 0 to 1; for example 0.123 becomes 12.3 and rounds to 12, which
			// passes the 10 percent check below.
			float p = async.progress*100;
			percent = Mathf.RoundToInt(p);
			if(percent > 10 && curTip == 0){
				curTip = 1;
				tipId[1] = Random.Range(0,22);//다음 내용 보여줌
				// Re-roll until the second tip differs from the first; with 22 ids this rarely
				// takes more than one try.
				while(tipId[0] == tipId[1]){
					tipId[1] = Random.Range(0,22);//다음 내용 보여줌
				}
				setTip(tipId[1]);
				// The scene keeps loading during this wait, so the new tip stays up for at least a
				// second.
				yield return new WaitForSeconds(1.0f);
			}
			if(percent > 50 && curTip == 1){
				curTip = 2;
				tipId[2] = Random.Range(0,22);//다음 내용 보여줌
				// The third tip must differ from both earlier tips.
				while(tipId[0] == tipId[2] || tipId[1] == tipId[2]){
					tipId[2] = Random.Range(0,22);//다음 내용 보여줌
				}
				setTip(tipId[2]);
				yield return new WaitForSeconds(1.0f);
			}
			// Yielding any plain value waits one frame before checking the load again.
			yield return true;
		}
	}

	void setTip(int id){
		for(int i=0; i<tipDesc.Length; i++){
			DcUtil.setActivePos(false, tipDesc[i]);
		}
		DcUtil.setActivePos(true, tipDesc[id]);
		// Ids 9 to 14 are the obstacle tips, which write to the second tab's labels and icon;
		// every other id uses the first tab. For example, id 12 shows tabContent2 and id 15 shows
		// tabContent1.
		if(id < 9 || id > 14){
			DcUtil.setActivePos(true, tabContent1);
			DcUtil.setActivePos(false, tabContent2);
		} else {
			DcUtil.setActivePos(false, tabContent1);
			DcUtil.setActivePos(true, tabContent2);
		}

		// Compares the enum's name, so any language other than Korean gets the English texts.
		if(Application.systemLanguage.ToString() == "Korean"){
			// Each case sets the title, name and icon sprite; the sprite names are the same in
			// both languages, and only the texts differ.
			switch(id){
			case 0:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "보호막";
				iconItem1.spriteName = "tip_shield";
				break;
			case 1:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "질주";
				iconItem1.spriteName = "tip_boost";
				break;
			case 2:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "소울 자석";
				iconItem1.spriteName = "tip_magnet";
				break;
			case 3:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "감속";
				iconItem1.spriteName = "tip_slow";
				break;
			case 4:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "최대 소울";
				iconItem1.spriteName = "tip_soul";
				break;
			case 5:
				title1.text = "< 아이템을 사용해 보세요 >";
				name1.text = "점수 추가";
				iconItem1.spriteName = "tip_score";
				break;
			case 6:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "최대 소울";
				iconItem1.spriteName = "tip_soul";
				break;
			case 7:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "소울 자석";
				iconItem1.spriteName = "tip_magnet";
				break;
			case 8:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "소울";
				iconItem1.spriteName = "tip_bonus";
				break;
			case 9:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "점프";
				iconItem2.spriteName = "tip_jump";
				break;
			case 10:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "슬라이딩";
				iconItem2.spriteName = "tip_sliding";
				break;
			case 11:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "자이로";
				iconItem2.spriteName = "tip_gyro";
				break;
			case 12:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "연속액션";
				iconItem2.spriteName = "tip_landing";
				break;
			case 13:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "연속액션";
				iconItem2.spriteName = "tip_downup";
				break;
			case 14:
				title2.text = "< 장애물을 피할 때는? >";
				name2.text = "스와이프";
				iconItem2.spriteName = "tip_turn";
				break;
			case 15:
				title1.text = "< 블러드로 부활! >";
				name1.text = "부활";
				iconItem1.spriteName = "tip_blood";
				break;
			case 16:
				title1.text = "< 귀신을 피해요! >";
				name1.text = "소울 감소";
				iconItem1.spriteName = "tip_ghost";
				break;
			case 17:
				title1.text = "< 미션을 달성해 보세요 >";
				name1.text = "스토리";
				iconItem1.spriteName = "tip_story";
				break;
			case 18:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "보호막";
				iconItem1.spriteName = "tip_shield";
				break;
			case 19:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "질주";
				iconItem1.spriteName = "tip_boost";
				break;
			case 20:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "감속";
				iconItem1.spriteName = "tip_slow";
				break;
			case 21:
				title1.text = "< 업그레이드를 해보세요 >";
				name1.text = "점수 추가";
				iconItem1.spriteName = "tip_score";
				break;
			}
		} else {
			switch(id){
			case 0:
				title1.text = "< Use your items >";
				name1.text = "Shield";
				iconItem1.spriteName = "tip_shield";
				break;
			case 1:
				title1.text = "< Use your items >";
				name1.text = "Striding";
				iconItem1.spriteName = "tip_boost";
				break;
			case 2:
				title1.text = "< Use your items >";
				name1.text = "Soul Magnet";
				iconItem1.spriteName = "tip_magnet";
				break;
			case 3:
				title1.text = "< Use your items >";
				name1.text = "Decelerate";
				iconItem1.spriteName = "tip_slow";
				break;
			case 4:
				title1.text = "< Use your items >";
				name1.text = "Maximize Souls";
				iconItem1.spriteName = "tip_soul";
				break;
			case 5:
				title1.text = "< Use your items >";
				name1.text = "Bonus Scores";
				iconItem1.spriteName = "tip_score";
				break;
			case 6:
				title1.text = "< Do your upgrades >";
				name1.text = "Maximize Souls";
				iconItem1.spriteName = "tip_soul";
				break;
			case 7:
				title1.text = "< Do your upgrades >";
				name1.text = "Soul Magnet";
				iconItem1.spriteName = "tip_magnet";
				break;
			case 8:
				title1.text = "< Do your upgrades >";
				name1.text = "Soul";
				iconItem1.spriteName = "tip_bonus";
				break;
			case 9:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Jump";
				iconItem2.spriteName = "tip_jump";
				break;
			case 10:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Slide";
				iconItem2.spriteName = "tip_sliding";
				break;
			case 11:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Tilt";
				iconItem2.spriteName = "tip_gyro";
				break;
			case 12:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Multiple Actions";
				iconItem2.spriteName = "tip_landing";
				break;
			case 13:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Multiple Actions";
				iconItem2.spriteName = "tip_downup";
				break;
			case 14:
				title2.text = "< How to get through obstacles? >";
				name2.text = "Swipe";
				iconItem2.spriteName = "tip_turn";
				break;
			case 15:
				title1.text = "< Revival with the Blood! >";
				name1.text = "Revival";
				iconItem1.spriteName = "tip_blood";
				break;
			case 16:
				title1.text = "< Escape from the ghost! >";
				name1.text = "Decreasing your Souls";
				iconItem1.spriteName = "tip_ghost";
				break;
			case 17:
				title1.text = "< Complete your missions >";
				name1.text = "Story";
				iconItem1.spriteName = "tip_story";
				break;
			case 18:
				title1.text = "< Do your upgrades >";
				name1.text = "Shield";
				iconItem1.spriteName = "tip_shield";
				break;
			case 19:
				title1.text = "< Do your upgrades >";
				name1.text = "Striding";
				iconItem1.spriteName = "tip_boost";
				break;
			case 20:
				title1.text = "< Do your upgrades >";
				name1.text = "Decelerate";
				iconItem1.spriteName = "tip_slow";
				break;
			case 21:
				title1.text = "< Do your upgrades >";
				name1.text = "Bonus Scores";
				iconItem1.spriteName = "tip_score";
				break;
			}
		}
	}
}
