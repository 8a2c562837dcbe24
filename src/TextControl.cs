/*
 * Chooses Korean or English text once, when the component wakes, and exposes it to other scripts
 * through the static field i. Awake loads the Localization CSV asset and sets
 * Localization.language to the chosen language. It then fills four pairs of title and mission
 * string arrays, one pair per character key. Finally it loads four per-character text assets from
 * Resources and splits each into the public line arrays. Other scripts should read these fields
 * only after this Awake has run.
 */
using UnityEngine;

/// <summary>
/// All data is built in Awake, so a scene needs exactly one active instance for i and the arrays to
/// be filled.
/// </summary>
public class TextControl : MonoBehaviour {

	/// <summary>
	/// Holds the most recently awakened instance and stays null until some Awake runs. Unity does
	/// not order Awake calls across objects unless script execution order is set, so another
	/// script's Awake may still see null here; reading it in Start or later avoids that.
	/// </summary>
	public static TextControl i;
	/// <summary>
	/// Every title array holds 12 entries in both language branches. The mission arrays are much
	/// longer, and their lengths differ between characters, so code that indexes them must check
	/// each array's own Length.
	/// </summary>
	public string[] daraeTitle, daraeMission, somiTitle, somiMission, kimTitle, kimMission, sunTitle, sunMission;
	/// <summary>
	/// Used only inside Awake, as the source for the line arrays; after the split, nothing else in
	/// this class reads them.
	/// </summary>
	private TextAsset daraeText, somiText, kimText, sunText;
	/// <summary>
	/// Filled by splitting on '\n' only, so a text asset saved with CRLF endings leaves a trailing
	/// '\r' on each line. A final newline also adds an empty last element: "a\nb\n" becomes ["a",
	/// "b", ""]. An empty asset gives a one-element array holding an empty string.
	/// </summary>
	public string[] daraeLines, somiLines, kimLines, sunLines;
	// Use this for initialization

	void Awake(){
		// Set first, so the instance is published even if a later step in Awake throws.
		i = this;

		// Loaded before either branch sets Localization.language, so the CSV is already in place
		// when the language is chosen. The `as` cast yields null if the asset is missing or is not
		// a TextAsset.
		Localization.LoadCSV(Resources.Load("Text/Localization", typeof(TextAsset)) as TextAsset, false);

		// Compares the enum's name as a string. Every system language other than Korean, including
		// Unknown, takes the English branch.
		if (Application.systemLanguage.ToString() == "Korean") {
			// Keeps the Localization language in step with the hard-coded Korean arrays filled
			// below.
			Localization.language = "Korean";
			// Titles are fixed literals in code and are not read from the CSV, so changing one
			// means editing both branches.
			daraeTitle = new string[] {"찢어진 사진","머리카락이 엉킨 빗","어려운 소설책","국어 공책","잉크가 번진 쪽지","팰트지갑","다 먹은 과자봉지","노란 포스트 잇","뾰족한 샤프","메신저 알림","빨간 손잡이의 가위","끊어진 팔찌"};
			daraeMission = new string[] {"튜토리얼 완성하기","한 게임에서 100 소울 모으기","한 게임에서 소울조각 1개 모으기",
			"한 게임에서 500 미터 달리기","소울 1단계 업그레이드","한 게임에서 소울조각 2개 모으기","한 게임에서 1000 미터 달리기","최대 소울 1단계 업그레이드",
			"한 게임에서 500 소울 모으기","한 게임에서 소울조각 3개 모으기","소울 자석 1단계 업그레이드","한 게임에서 1500 미터 달리기","보호막을 구입하여 1회 사용하기",
			"소울 3단계 업그레이드","블러드를 사용하여 1회 부활하기","소울 자석을 구입하여 1회 사용하기","최대 소울 3단계 업그레이드","한 게임에서 1000 소울 모으기",
			"질주를 구입하여 1회 사용하기","소울 자석 3단계 업그레이드","한  게임에서 2회 부활하기","한 게임에서 50000점 달성하기","소울 5단계 업그레이드","한 게임에서 3회 부활하기",
			"두 번째 슬롯 구입하기","한 게임에서 슬롯에 아이템 2개 장착하고 게임중 모두 사용하기","한 게임에서 100000점 달성하기","최대 소울 5단계 업그레이드",
			"소울 자석 5단계 업그레이드","한 게임에서 150000점 달성하기","다래 악마복 구입하기","세 번째 슬롯 구입하기","한 게임에서 300000점 달성하기","소미 캐릭터 구입하기"};

			somiTitle = new string[] {"그림낙서","구겨진 리본","차가운 도시락","얼굴이 비춰진 손거울","시끄러운 매점","선영의 글씨","그룹 채팅","다래의 머리카락","더러운 체육복","핸드폰 캡쳐 화면","비명소리","열린 창문"};
			somiMission = new string[] {"귀신한테 1회 잡히기","한 게임에서 500 소울 모으기","셔터 2회 통과하기","보호막 1단계 업그레이드",
			"셔터에 부딪쳐 1회 죽기","한 게임에서 1000 소울 취득하기","감속 1단계 업그레이드","이젤에 걸려서 1회 죽기","한 게임에서 1500 소울 취득하기",
			"점수 추가 1단계 업그레이드","화분 3회 통과하기","감속을 구매하여 1회 사용하기","보호막 3단계 업그레이드","구관 난로 5회 통과하기",
			"한 게임에서 1500 미터 달리기","감속 3단계 업그레이드","최대 소울을 구매하여 1회 사용하기","한 게임에서 2000 미터 달리기","점수 추가 3단계 업그레이드",
			"점수 추가를 구매하여 1회 사용하기","한 게임에서 소울조각 4개 채우기","보호막 5단계 업그레이드","한 게임에서 2500 미터 달리기",
			"한 게임에서 점수 추가 1회 취득하기","감속 5단계 업그레이드","한 게임에서 소울 자석 1회 취득하기","한 게임에서 60000점 획득하기",
			"점수 추가 5단계 업그레이드","소울조각 4개 채운 채로 500 미터 달리기","한 게임에서 120000점 달성하기","한 게임에서 최대 소울 1회 취득하기",
			"소미 밀리터리복 구입하기","한 게임에서 180000점 달성하기","소울조각 4개 채운 채로 600 미터 달리기","한 게임에서 360000점 달성하기",
			"김선생 캐릭터 구입하기"};

			kimTitle = new string[] {"1학년 학생기록부","빛 바란 졸업앨범","좋은 향이 나는 촌지 봉투","새로 산 교편","결혼 반지","교무 회의실","교무실 쓰레기통","간이 의자","숙여진 머리","손에 꼭 쥔 차키","안경","외면"};
			kimMission = new string[] {"책상에 걸려서 2회 죽기","화분에 부딛쳐서 2회 죽기","한 게임에서 1000 소울 취득하기","질주 1단계 업그레이드",
			"구름다리 낭떠러지에 빠져서 2회 죽기","한 게임에서 1500 소울 취득하기","소울 자석 1단계 업그레이드","한 게임에서 2000 소울 취득하기","석고상 3회 통과하기","소울 1단계 업그레이드",
			"나무 뿌리 3회 통과하기","한 게임에서 보호막 2회 사용하기","질주 3단계 업그레이드","오르간 3회 통과하기","한 게임에서 질주 2회 사용하기",
			"소울 자석 3단계 업그레이드","소울 자석 2회 사용하기","한 게임에서 보호막 2회 취득하기","소울 3단계 업그레이드","한 게임에서 소울 자석 2회 취득하기",
			"한 게임에서 2500 미터 달리기","질주 5단계 업그레이드","한 게임에서 질주 2회 취득하기","한 게임에서 3000 미터 달리기","소울 자석 5단계 업그레이드",
			"한 게임에서 3500 미터 달리기","한 게임에서 80000점 획득하기","소울 5단계 업그레이드","소울조각 4개 채운 채로 600 미터 달리기",
			"한 게임에서 160000점 달성하기","소울조각 4개 채운 채로 700 미터 달리기","김선생 간호복 구입하기","한 게임에서 320000점 달성하기",
			"소울조각 4개 채운 채로 800미터 달리기","한 게임에서 600000점 달성하기","선영 캐릭터 구입하기"};

			sunTitle = new string[] {"학생 대표 발표문","도서 대출 기록지","고풍스러운 책갈피","맛있어 보이는 빵","학생회 건의 메모","홍차 티백","묘한 시선","찢어진 책","찌그러진 양동이","그림자가 비춰진 창문","무표정한 얼굴","검붉은 피"};
			sunMission = new string[] {"난로에 3회 죽기","오르간에 부딛쳐 3회 죽기","한 게임에서 1500 소울 취득하기","보호막 1단계 업그레이드",
			"형광등에 걸려서 3회 죽기","한 게임에서 2000 소울 취득하기","감속 1단계 업그레이드","한 게임에서 2500 소울 취득하기",
			"이젤 5회 통과하기","최대 소울 1단계 업그레이드","책상 5회 통과하기","감속 2회 사용하기","보호막 3단계 업그레이드","형광등 5회 통과하기",
			"최대 소울 2회 사용하기","감속 3단계 업그레이드","점수 추가 2회 사용하기","한 게임에서 최대 소울 3회 취득하기","최대 소울 3단계 업그레이드",
			"한 게임에서 감속 3회 취득하기","한 게임에서 3500 미터 달리기","보호막 5단계 업그레이드","한 게임에서 점수 추가 3회 취득하기",
			"한 게임에서 4000 미터 달리기","감속 5단계 업그레이드","한 게임에서 4500 미터 달리기","한 게임에서 100000점 획득하기",
			"소울 자석 5단계 업그레이드","소울조각 4개 채운 채로 800 미터 달리기","한 게임에서 200000점 달성하기","소울조각 4개 채운 채로 900 미터 달리기",
			"선영 피묻은 교복 구입하기","한 게임에서 500000점 달성하기","소울조각 4개 채운 채로 1000 미터 달리기","한 게임에서 1000000점 달성하기",
			"피묻은 교복 입고 소울조각 4개 채운 채로 2000 미터 달리기"};


			// Korean text uses the base asset names under Resources/Text. Resources.Load returns
			// null for a missing path, and that null only surfaces as a NullReferenceException at
			// the split further down.
			daraeText = Resources.Load("Text/DaraeText", typeof(TextAsset)) as TextAsset;
			somiText = Resources.Load("Text/SomiText", typeof(TextAsset)) as TextAsset;
			kimText = Resources.Load("Text/KimText", typeof(TextAsset)) as TextAsset;
			sunText = Resources.Load("Text/SunText", typeof(TextAsset)) as TextAsset;
		}
		else {
			// The English branch sets the same fields as the Korean one, so code that reads them
			// does not need to know which language was chosen.
			Localization.language = "English";
			// The entries follow the same order as the Korean titles, so the same index gives the
			// same item in either language.
			daraeTitle = new string[] {"Ripped Picture","Comb with Tangled Hair","Novel","Notebook","Note with Spilled Ink","Felt Purse","Snack Pack","Yellow Post-It","Mechanical Pencil","Message Alert","Scissors with Red Handle","Broken Bracelet"};
			daraeMission = new string[] {"Complete the tutorial.","Get 100 Souls within a game.","Get 1 Soul piece within a game.",
			"Run 500 meters within a game.","Get the first Souls upgrade.","Get 2 Soul pieces within a game.","Run 1,000 meters within a game.","Get the first Maximize Souls upgrade.",
			"Get 500 Souls within a game.","Get 3 Soul pieces within a game.","Get the first Soul Magnet upgrade.","Run 1,500 meters within a game.","Get a Shield item and use it.",
			"Get the third Souls upgrade.","Use Blood item and get your revival.","Get Soul Magnet and use it.","Get the third Maximize Souls upgrade.","Get 1000 Souls within a game.",
			"Get Striding item and use it.","Get the third Soul Magnet upgrade.","Get your revival 2 times within a game.","Complete 50000 scores within a game.","Get the fifth Souls upgrade.","Get your revival 3 times within a game.",
			"Get second item slot.","Get two items in two slots and use them all within a game.","Complete 100000 scores within a game.","Get the fifth Maximize Souls upgrade.",
			"Get the fifth Soul Magnet upgrade.","Complete 150000 scores within a game.","Get Jia's Devil costume.","Get third item slot.","Complete 300000 scores within a game.","Unlock Tammy."};

			somiTitle = new string[] {"Scribbles","Crumpled Ribbon","Cold Lunch Box","Hand Mirror","Crowed and Noisy Cafeteria","Lucy's Writing","Group Chatting","Jia's Hair","Dirty Training Uniform","Screenshot from the Phone","Screaming","Opened Window"};
			somiMission = new string[] {"Caught by a ghost.","Get 500 Souls within a game.","Pass the Shutters two times.","Get the first Shield upgrade.",
			"Get killed by Shutter.","Get 1000 Souls within a game.","Get the first Decelerate upgrade.","Get killed by Easel.","Get 1500 Souls within a game.",
			"Get the first Bonus Scores upgrade.","Pass the Flower Pots 3 times.","Get Decelerate item and use it.","Get the third Shield upgrade.","Pass the Fireplaces 5 times.",
			"Run 1,500 meters within a game.","Get the third Decelerate upgrade.","Get Maximize Souls item and use it.","Run 2,000 meters within a game.","Get the third Bonus Scores upgrade.",
			"Get Bonus Scores item and use it.","Get 4 Soul pieces within a game.","Get the fifth Shield upgrade.","Run 2,500 meters within a game.",
			"Get Bonus Scores item.","Get the fifth Decelerate upgrade.","Get Soul Magnet item.","Complete 60000 scores within a game.",
			"Get the fifth Bonus Scores upgrade.","Get 4 Soul pieces and run 500 meters.","Complete 120000 scores within a game.","Get Maximize Souls item.",
			"Get Tammy's Military costume.","Complete 180000 scores within a game.","Get 4 Soul pieces and run 600 meters.","Complete 360000 scores within a game.",
			"Unlock Mrs. Kim."};

			kimTitle = new string[] {"Freshman Student Record","Faded Old Yearbook","Money Envelope with Fresh Scent","New Teacher's Book","Wedding Ring","Teacher's Room","Trash Can at Teacher's Room","Portable Chair","Bowing Her Head Down","Car Key","Glasses","Escape"};
			kimMission = new string[] {"Get killed by Desk 2 times.","Get killed by Flower Pot 2 times.","Get 1000 Souls within a game.","Get the first Striding upgrade.",
			"Get killed by falling in the hole 2 times.","Get 1500 Souls within a game.","Get the first Soul Magnet upgrade.","Get 2000 Souls within a game.",
			"Pass the Plaster Figure 3 times.","Get the first Souls upgrade.","Pass the Tree Roots 3 times.","Use Shield item 2 times within a game.",
			"Get the third Striding upgrade.","Pass the Organ 3 times.","Use Striding item 2 times within a game.","Get the third Soul Magnet upgrade.",
			"Use Soul Magnet item 2 times.","Get Shield item 2 times within a game.","Get the third Souls upgrade.","Get Soul Magnet item 2 times within a game.",
			"Run 2,500 meters within a game.","Get the fifth Striding upgrade.","Get Striding item 2 times within a game.","Run 3,000 meters within a game.",
			"Get the fifth Soul Magnet upgrade.","Run 3,500 meters within a game.","Complete 80000 scores within a game.","Get the fifth Souls upgrade.",
			"Get 4 Soul pieces and run 600 meters.","Complete 160000 scores within a game.","Get 4 Soul pieces and run 700 meters.","Get Mrs. Kim's Nurse costume.",
			"Complete 320000 scores within a game.","Get 4 Soul pieces and run 800 meters.","Complete 600000 scores within a game.","Unlock Lucy."};

			sunTitle = new string[] {"Presentation Document","Book Card","Antique Bookmark","Tasty Looking Bread","Suggestion Notes","Black Tea Bag","Strange Look","Torn Book","Crushed Bucket","Shadow of the Window","Blank Face","Dark Red Blood"};
			sunMission = new string[] {"Get killed by Fireplace 3 times.","Get killed by Organ 3 times.","Get 1500 Souls within a game.","Get the first Shield upgrade. ",
			"Get killed by Lamp 3 times.","Get 2000 Souls within a game.","Get the first Decelerate upgrade.","Get 2500 Souls within a game.","Pass the Easels 5 times.",
			"Get the first Maximize Souls upgrade.","Pass the desk 5 times.","Use Decelerate item 2 times.","Get the third Shield upgrade.","Pass the lamps 5 times.",
			"Use Maximize Souls 2 times.","Get the third Decelerate upgrade.","Use Bonus Scores item 2 times.","Get 3 Maximize Souls item within a game.",
			"Get the third Maximize Souls upgrade.","Get Decelerate item 3 times within a game.","Run 3,500 meters within a game.",
			"Get the fifth Shield upgrade.","Get Bonus Scores item 3 times within a game.","Run 4,000 meters within a game.","Get the fifth Decelerate upgrade.",
			"Run 4,500 meters within a game.","Complete 100000 scores within a game.","Get the fifth Soul Magnet upgrade.","Get 4 Soul pieces and run 800 meters.",
			"Complete 200000 scores within a game.","Get 4 Soul pieces and run 900 meters.","Get Lucy's Bloody School Uniform.","Complete 500000 scores within a game.",
			"Get 4 Soul pieces and run 1,000 meters.","Complete 1000000 scores within a game.","Get 4 Soul pieces with Bloody School Uniform and run 2,000 meters."};

			// English assets share the Korean base names with an "E" suffix; a missing file fails
			// at the split below, as in the Korean branch.
			daraeText = Resources.Load("Text/DaraeTextE", typeof(TextAsset)) as TextAsset;
			somiText = Resources.Load("Text/SomiTextE", typeof(TextAsset)) as TextAsset;
			kimText = Resources.Load("Text/KimTextE", typeof(TextAsset)) as TextAsset;
			sunText = Resources.Load("Text/SunTextE", typeof(TextAsset)) as TextAsset;
		}

		// Runs for both branches after the assets are chosen. If any of the four loads failed, the
		// split throws here, and the line arrays after that point are left unset.
		daraeLines = (daraeText.text.Split(new char[] {'\n'}));
		somiLines = (somiText.text.Split(new char[] {'\n'}));
		kimLines = (kimText.text.Split(new char[] {'\n'}));
		sunLines = (sunText.text.Split(new char[] {'\n'}));
		
	}

	/// <summary>
	/// Empty. All setup happens in Awake, so by the time other components run their Start, the
	/// arrays are already filled.
	/// </summary>
	void Start () {
		
	}
	

}
