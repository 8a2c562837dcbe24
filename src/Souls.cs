/*
 * Keeps a fixed stock of 400 collectible pickups and lays them out on corridor pieces. LoadSoul
 * builds them from a prefab chosen by the selected costume and stores each one in both AllSouls
 * and soulPool. The two SpawnSoul overloads pop pickups off the end of soulPool and place them
 * relative to a corridor object. Each placed pickup is textured by SetSoulType, turned to the
 * corridor's heading by ArrangeSoul, and animated after a staggered delay by PlayAni. Awake must
 * run before LoadSoul so that the pool exists, and ResetSouls calls ToPool on all 400 pickups and
 * clears the gauge.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Awake overwrites the static i, so if a second instance ever wakes, Souls.i points to the newer
/// one and the first is no longer reached through it.
/// </summary>
public class Souls : MonoBehaviour {
	
	/// <summary>
	/// The one instance that other scripts reach as Souls.i. It is assigned in Awake, so it is null
	/// until then.
	/// </summary>
	public static Souls i;

	/// <summary>
	/// Every pickup made by LoadSoul, stored at the index where it was created, whether it is
	/// waiting in the pool or placed on the track. RotateSouls and ResetSouls walk all 400 slots,
	/// so the array size, the creation loop in LoadSoul and those two loops must agree.
	/// </summary>
	public GameObject[] AllSouls = new GameObject[400];
	/// <summary>
	/// The pickups waiting to be placed. Every spawn path reads the entry at Count − 1 and then
	/// removes it, so the list works as a stack. Reading from an empty list throws, so one spawn
	/// call needs at least as many entries as its pattern uses, which is up to 60 for the stage 10
	/// and 15 block.
	/// </summary>
	public ArrayList soulPool;

	/// <summary>
	/// This reference is copied onto each pickup's Soul component during LoadSoul. Assigning a
	/// different object here later does not reach pickups that already exist, so it must be set
	/// before Start runs.
	/// </summary>
	public GameObject moveTarget;
	/// <summary>
	/// This reference is copied onto every pickup at load time in the same way as moveTarget, so it
	/// needs to be assigned in the scene before LoadSoul runs.
	/// </summary>
	public Camera gameCamera;
	
	//소울 나오는 확률 - 첫번째 도로랑 방
	public int[,] soulSProb = new int[,] {
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,30,70},
		{0,30,70},
		{0,30,70},
		{0,30,70},
		{0,30,70},
	};
	
	//소울 나오는 확률 - 두번째 도로랑 방
	public int[,] soulLR1Prob = new int[,] {
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,80,20},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,40,60},
		{0,30,70},
		{0,30,70},
		{0,30,70},
		{0,30,70},
		{0,30,70},
	};
	
	//소울 나오는 확률 - 3번째 도로
	public int[,] soulLR2Prob = new int[,] {
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
	};

	//소울 나오는 확률 - 4번째 도로
	public int[,] soulUDProb = new int[,] {
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
		{0,100},
	};

	// Use this for initialization
	void Awake () {
		// This is set in Awake so that scripts calling Souls.i from their own Start find it. Unity
		// runs Awake on the objects in a loaded scene before it calls any Start.
		i = this;

		// The list is created here, before Start, because LoadSoul appends to it and would throw
		// on a null list.
		soulPool = new ArrayList();
	}
	
	void Start() {
		// The pool is filled once when the scene starts. LoadSoul reads DataControl.i, so that
		// instance must exist by the time this runs.
		LoadSoul();

	}

	/// <summary>
	/// Clears leftover pickups of all three tags, picks a prefab from the selected character's
	/// costume, and creates 400 copies parked under this object. Each copy is pushed onto soulPool
	/// and also stored in AllSouls[i]. Right after a load, the pool's last entry is therefore
	/// AllSouls[399], and the first spawn takes that one.
	/// </summary>
	public void LoadSoul() {
		//이전패스파인더에서 사용된 소울을 삭제한다.
		GameObject[] objs;
		// All three tags are cleared whichever prefab is loaded next, so changing costume between
		// loads does not leave pickups of the old kind in the scene.
		objs = GameObject.FindGameObjectsWithTag("Soul");
		// FindGameObjectsWithTag returns an empty array when nothing carries the tag, so an empty
		// scene just skips the loop. The null test adds a second guard on top of that.
		if(objs != null) {
			foreach(GameObject obj in objs) {
				Destroy(obj);
			}
		}
		
		GameObject[] objs2;
		objs2 = GameObject.FindGameObjectsWithTag("Song");
		if(objs2 != null) {
			foreach(GameObject obj in objs2) {
				Destroy(obj);
			}
		}

		GameObject[] objs3;
		objs3 = GameObject.FindGameObjectsWithTag("Gingerbread");
		if(objs3 != null) {
			foreach(GameObject obj in objs3) {
				Destroy(obj);
			}
		}
		
		GameObject c;

		// Costume value 3 on the selected character picks the Song prefab, 4 picks Gingerbread,
		// and every other value, including 0, picks Soul. The tag on that prefab later decides
		// which of the three texture sets SetSoulType applies.
		if(DataControl.i.selectedCostume[DataControl.i.selectedCharacter] == 3)
		{
			// The prefab has to be found by this name in a Resources folder. If it is missing,
			// Load gives null and the Instantiate call below fails, so no pickups are created.
			c = (GameObject) Resources.Load("Song", typeof(GameObject));
		}
		else if (DataControl.i.selectedCostume[DataControl.i.selectedCharacter] == 4)
		{
			c = (GameObject) Resources.Load("Gingerbread", typeof(GameObject));
		}
		else
		{
			c = (GameObject) Resources.Load("Soul", typeof(GameObject));
		}
		
		// Inside this loop the counter i hides the static field i. The count of 400 has to match
		// the length of AllSouls and the loops in RotateSouls and ResetSouls.
		for(int i = 0; i < 400; i++) {
			GameObject soul = (GameObject) Instantiate(c);
			// Unused pickups are parented here and parked at local (-10, 30, -10). The spawn code
			// later writes world positions directly, which moves a pickup without changing its
			// parent.
			soul.transform.parent = transform;
			soul.transform.localPosition = new Vector3(-10, 30, -10);
			// The prefab must carry a Soul component. Otherwise GetComponent returns null and this
			// assignment throws in the middle of the loop, leaving the pool only partly filled.
			soul.GetComponent<Soul>().moveTarget = moveTarget;
            soul.GetComponent<Soul>().gameCamera = gameCamera;
			
			// iTween is set up on each pickup now, during loading, rather than the first time one
			// is animated during play.
			iTween.Init(soul);
			// Each pickup goes into both collections. The pool shrinks as pickups are placed,
			// while AllSouls keeps all of them so that RotateSouls and ResetSouls can reach
			// pickups that are already on the track.
			soulPool.Add(soul);
			AllSouls[i] = soul;
		}

		// Runs once, after all 400 copies exist, and asks Unity to release assets that nothing in
		// the scene references any more.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Sets a pickup's texture from three inputs. Its tag picks the texture family, the selected
	/// character's Upgrade7 level (0 to 5) picks the mix, and souls with n pick the cut. souls is
	/// the pattern size the caller names and n is the pickup's index in that pattern, so the low
	/// indexes always get the rarest texture and nothing here is random. Other levels, other sizes
	/// or other tags leave whatever texture the pooled pickup already had.
	/// </summary>
	public void SetSoulType(int souls, GameObject s, int n) {
		// The branch depends on the tag of the prefab LoadSoul used. The three branches share the
		// same cut points and differ only in which textures they assign.
		if(s.tag == "Soul") {
			// The level is read again for every pickup, so a change to Upgrade7 shows up on the
			// next spawn without reloading the pool.
			switch(DataManager.i.Upgrade7[DataControl.i.selectedCharacter]) {
			// At level 0 the size and index are ignored and every pickup gets the base texture.
			case 0:
				s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul; 
				break;
			// Level 1 upgrades only the front of each pattern to yellowSoul; everything after the
			// cut stays blue.
			case 1:
				// Example: with souls 60 the callers pass n from 0 to 59, so n < 6 gives 6 yellow
				// pickups at the start of the pattern and 54 blue ones after them.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// The sizes are tested with separate ifs rather than else-if, but souls has only
				// one value, so at most one block assigns a texture.
				if(souls == 30) {
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// For a 25-pickup pattern the cut is n < 2, so indexes 0 and 1 are yellow and
				// indexes 2 to 24 are blue.
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// For the 15- and 10-pickup patterns only index 0 is upgraded.
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// Without this break the switch would not compile, because C# does not allow
				// falling from one case with statements into the next.
				break;
			case 2:
				// Level 2 moves the cut further along. For 60 pickups, indexes 0 to 17 are yellow
				// (18 of 60) and 18 to 59 are blue.
				if(souls == 60) {
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 30) {
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				break;
			case 3:
				// Level 3 adds a third texture in three bands: the lowest indexes get redSoul, a
				// middle range gets yellowSoul and the rest blueSoul. For 60 pickups that is 0–5
				// red, 6–35 yellow and 36–59 blue, which is 6, 30 and 24 pickups.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 36) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 30) {
					// For 30 pickups, the part after the red ones is split by parity instead of by
					// range, so yellow and blue alternate along the line: 3, 5 and 7 are blue and
					// 4, 6 and 8 are yellow. Stage 5 passes 30 with indexes up to 39, and those
					// extra indexes follow the same alternation.
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n % 2 == 0) {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// Traced for 20 pickups: indexes 0–1 red, 2–11 yellow and 12–19 blue.
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 14) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// Traced for 10 pickups: index 0 red, 1–5 yellow and 6–9 blue.
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 6) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				// A level with no matching case, such as 6 or −1, leaves the switch without
				// assigning anything.
				break;
			case 4:
				// Level 4 widens the red band. For 60 pickups: 0–17 red, 18–47 yellow and 48–59
				// blue.
				if(souls == 60) {
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 48) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 30) {
					// For 30 pickups at level 4, indexes 0–8 are red and the rest alternate by
					// parity, so 9 is blue, 10 is yellow, 11 is blue and so on.
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n % 2 == 0) {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 16) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 19) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 11) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueSoul;
					}
				}
				break;
			case 5:
				// Level 5 drops blueSoul entirely, so every pickup is red or yellow. For 60
				// pickups, 0–29 are red and 30–59 are yellow.
				if(souls == 60) {
					if(n < 30) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				if(souls == 30) {
					// For 30 pickups at level 5 the two colours alternate: even indexes are red
					// and odd indexes yellow.
					if(n % 2 == 0) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				if(souls == 20) {
					if(n < 10) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				if(souls == 25) {
					if(n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				if(souls == 15) {
					if(n < 7) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				if(souls == 10) {
					if(n < 5) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().redSoul;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowSoul;
					}
				}
				break;
			}
		} else if (s.tag == "Song") {
			switch(DataManager.i.Upgrade7[DataControl.i.selectedCharacter]) {
			case 0:
				// At level 0 every Song pickup is white.
				s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong; 
				break;
			case 1:
				// Level 1 example: for 60 pickups, indexes 0–5 are green and 6–59 white.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 30) {
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				// For 20 pickups at level 1, indexes 0 and 1 are green and 2–19 white.
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				break;
			case 2:
				if(souls == 60) {
					// Level 2 example: for 60 pickups, indexes 0–17 are green and 18–59 white.
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				// For 30 pickups at level 2, indexes 0–8 are green and 9–29 white.
				if(souls == 30) {
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				break;
			case 3:
				// Level 3 introduces pinkSong. For 60 pickups: 0–5 pink, 6–35 green and 36–59
				// white.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 36) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 30) {
					// As in the Soul branch, for a pattern of 30 the indexes after the pink ones
					// alternate green and white by parity.
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n % 2 == 0) {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 14) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 6) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				break;
			case 4:
				// Level 4 example for 60 pickups: 0–17 pink, 18–47 green and 48–59 white.
				if(souls == 60) {
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 48) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 30) {
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n % 2 == 0) {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 16) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 19) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 11) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().whiteSong;
					}
				}
				break;
			case 5:
				// At level 5 there is no white. For 60 pickups, 0–29 are pink and 30–59 green.
				if(souls == 60) {
					if(n < 30) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				if(souls == 30) {
					// For 30 pickups at level 5, even indexes are pink and odd indexes green.
					if(n % 2 == 0) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				if(souls == 20) {
					if(n < 10) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				if(souls == 25) {
					if(n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				if(souls == 15) {
					if(n < 7) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				if(souls == 10) {
					if(n < 5) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().pinkSong;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().greenSong;
					}
				}
				break;
			}
		} else if (s.tag == "Gingerbread") {
			switch(DataManager.i.Upgrade7[DataControl.i.selectedCharacter]) {
			case 0:
				// At level 0 every Gingerbread pickup is blue.
				s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger; 
				break;
			case 1:
				// Level 1 example: for 60 pickups, indexes 0–5 are yellow and 6–59 blue.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 30) {
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//90%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				break;
			case 2:
				// Level 2 example: for 60 pickups, indexes 0–17 are yellow and 18–59 blue.
				if(souls == 60) {
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 30) {
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//70%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				break;
			case 3:
				// Level 3 adds brownGinger. For 60 pickups: 0–5 brown, 6–35 yellow and 36–59 blue.
				if(souls == 60) {
					if(n < 6) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 36) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 30) {
					// For 30 pickups, after the brown indexes 0–2, the remaining indexes alternate
					// yellow (even) and blue (odd).
					if(n < 3) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n % 2 == 0) {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//45%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 20) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 25) {
					if(n < 2) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 14) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 15) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 10) {
					if(n < 1) {
						//10%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 6) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//40%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				break;
			case 4:
				// Level 4 example for 60 pickups: 0–17 brown, 18–47 yellow and 48–59 blue.
				if(souls == 60) {
					if(n < 18) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 48) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 30) {
					// For 30 pickups at level 4, indexes 0–8 are brown and then the colours
					// alternate by parity, starting with blue at 9.
					if(n < 9) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n % 2 == 0) {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//35%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 20) {
					if(n < 6) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 16) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 25) {
					if(n < 7) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 19) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 15) {
					if(n < 4) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 11) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				if(souls == 10) {
					if(n < 3) {
						//30%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else if (n < 8) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					} else {
						//20%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().blueGinger;
					}
				}
				break;
			case 5:
				// At level 5 there is no blue. For 60 pickups, 0–29 are brown and 30–59 yellow.
				if(souls == 60) {
					if(n < 30) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				if(souls == 30) {
					// For 30 pickups at level 5, even indexes are brown and odd indexes yellow.
					if(n % 2 == 0) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				if(souls == 20) {
					if(n < 10) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				if(souls == 25) {
					if(n < 12) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				if(souls == 15) {
					if(n < 7) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				if(souls == 10) {
					if(n < 5) {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().brownGinger;
					} else {
						//50%
						s.GetComponent<Soul>().soulRenderer.material.mainTexture = s.GetComponent<Soul>().yellowGinger;
					}
				}
				break;
			}
		}
		
	}

	/// <summary>
	/// Spawner driven by the corridor's tag. Start pieces tagged NewS get long straight columns on
	/// stages 5, 10 and 15, and L, R and T pieces get rows that follow their branches. Each pickup
	/// is popped from the pool, textured, placed at an offset from c, turned by ArrangeSoul and
	/// given a delayed animation start. A GameObject has one tag, so each call lays down at most
	/// one pattern.
	/// </summary>
	public void SpawnSoul(GameObject c) {
		// !c uses Unity's object test, so a corridor that has been destroyed counts as missing,
		// just like null. During a tutorial stage nothing is placed by this overload.
		if(!c || Corridors.i.stageTutorial)
			return;
		
		// Runs only on stage 5 and only while no stage transition is in progress. The 40 pickups
		// are textured as though the pattern held 30, so indexes 30 to 39 fall under the same
		// rules as the top end of a 30 pattern.
		if(Corridors.i.currentStage == 5 && c.gameObject.tag == "NewS" && !Corridors.i.stageTransition) {
			for(int i = 0; i < 40; i++) {
				// Index Count − 1 is the most recently added pickup, and removing the last entry
				// means the remaining entries do not have to shift.
				GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
				soulPool.RemoveAt(soulPool.Count - 1);
				
				SetSoulType(30, soul, i);
				
				if(i < 20 ) {
					// Two columns 0.8 apart. Indexes 0–19 sit at x −0.4 and 20–39 at x 0.4, spaced
					// 2.15 along z. For i = 0 the offset is −2.15 × 9 = −19.35 and for i = 19 it
					// is −2.15 × (−10) = 21.5. The second column starts again at −19.35 for i =
					// 20.
					soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2.15f*(9- i));
				} else {
					soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2.15f*(29- i));
				}
				
				ArrangeSoul(soul, c);
				
				// Each index adds 0.1 seconds of delay, so the last of the 40 pickups starts its
				// animation 3.9 seconds after the first.
				StartCoroutine(PlayAni(0.1f*i, soul));
			}
		}
		
		// Stages 10 and 15 get three columns of 20 at x −0.8, 0 and 0.8. Together with the stage 5
		// block, only stages 5, 10 and 15 place anything on NewS pieces.
		if(Corridors.i.currentStage == 10 || Corridors.i.currentStage == 15) {
			if(c.gameObject.tag == "NewS" && !Corridors.i.stageTransition) {
				for(int i = 0; i < 60; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(60, soul, i);
					
					if(i < 20 ) {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2.15f*(9- i));
					} else if (i > 19 && i < 40 ){
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2.15f*(29 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2.15f*(49- i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
		}
		
		
		//소울을 모양에 맡게 복사하여 만든 후 정해진 위치에 배치한다.
		if(c.gameObject.tag == "NewL" || c.gameObject.tag == "OverL" || c.gameObject.tag == "OldL") {
			// Random.Range with int arguments excludes the upper bound, so r is 0 or 1 with equal
			// chance.
			int r = Random.Range(0, 2);
			
			if(r == 0) {
				for(int i = 0; i < 20; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(20, soul, i);
					
					// Layout for r = 0. Ten pickups run along the approach at x 0, from z −9 (i =
					// 0) to z 0 (i = 9). Ten more then turn left along −x, from x −1 (i = 10) to x
					// −10 (i = 19).
					if(i < 10) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1*(9-i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-1*(i-9), 1.2f, 0);
						// The branch pickups are turned −90° about their own up axis so that they
						// face along the side arm. ArrangeSoul then adds the corridor's heading on
						// top of that turn.
						soul.transform.Rotate((-90) * Vector3.up);
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 20; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(20, soul, i);
					
					if(i < 10) {
						// Layout for r = 1. The approach runs at x 0.8 and z = −(8 − i) − 0.3,
						// from −8.3 (i = 0) to 0.7 (i = 9). The arm then runs at z 0.5 from x 0 (i
						// = 10) to x −9 (i = 19), so it starts one step closer to the centre than
						// in the r = 0 layout.
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1*(8-i)-0.3f);
					} else {
						soul.transform.position = c.transform.position + new Vector3(-1*(i-10), 1.2f, 0.5f);
						soul.transform.Rotate((-90) * Vector3.up);
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
		}
		
		// Right-hand pieces mirror the left-hand ones: the arm runs toward +x, and the offset
		// approach in the r = 1 layout sits at x −0.8.
		if(c.gameObject.tag == "NewR" || c.gameObject.tag == "OverR" || c.gameObject.tag == "OldR") {
			int r = Random.Range(0, 2);
			
			if(r == 0) {
				for(int i = 0; i < 20; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(20, soul, i);
					
					if(i < 10) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1*(9-i));
					} else {
						// For r = 0 the arm runs from x 1 (i = 10) to x 10 (i = 19). The approach
						// is the same as on the left-hand piece.
						soul.transform.position = c.transform.position + new Vector3(1*(i-9), 1.2f, 0);
						soul.transform.Rotate((-90) * Vector3.up);
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 20; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(20, soul, i);
					
					if(i < 10) {
						// For r = 1 the approach is at x −0.8 from z −8.3 to 0.7, and the arm runs
						// at z 0.5 from x 0 to x 9.
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1*(8-i)-0.3f);
					} else {
						soul.transform.position = c.transform.position + new Vector3(1*(i-10), 1.2f, 0.5f);
						soul.transform.Rotate((-90) * Vector3.up);
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
		}
		
		// T pieces use 30 pickups. Ten run on the approach from z −10 (i = 0) to −1 (i = 9), ten
		// toward −x from x −1 to −10, and ten toward +x from x 1 (i = 20) to 10 (i = 29). Both arm
		// groups are turned −90°. SetSoulType is given 30, so all 30 indexes get a texture.
		if(c.gameObject.tag == "NewT" || c.gameObject.tag == "OverT" || c.gameObject.tag == "OldT") {
			for(int i = 0; i < 30; i++) {
				GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
				soulPool.RemoveAt(soulPool.Count - 1);
				
				SetSoulType(30, soul, i);
				
				if(i < 10) {
					soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1*(10-i));
				} else if (i > 9 && i < 20) {
					soul.transform.position = c.transform.position + new Vector3(-1*(i-9), 1.2f, 0);
					soul.transform.Rotate((-90) * Vector3.up);
				} else {
					soul.transform.position = c.transform.position + new Vector3(1*(i-19), 1.2f, 0);
					soul.transform.Rotate((-90) * Vector3.up);
				}
				
				ArrangeSoul(soul, c);
				
				StartCoroutine(PlayAni(0.1f*i, soul));
			}
		}
	}
	
	//아이템이 나타날 수 있도록 하는 새로운 버전 함수
	public void SpawnSoul(GameObject c, int type) {
		// Spawner where the caller names a layout type from 0 to 22; any other type places
		// nothing. This overload does not return early in a tutorial, and case 17 reads the
		// tutorial flag itself. Most types first roll whether an item from PlayItems appears
		// instead of pickups. Where pickups appear, a second roll against the current stage's row
		// in one of the four tables sets the pattern size.
		if(!c)
			return;
		
		// In C#, locals declared directly in a case share the scope of the whole switch block.
		// That is why each case's first roll has its own name (r, rr, rrr, a, b, c1 and so on).
		// Variables declared inside the nested braces, such as rP and rL, can be reused.
		switch(type) {
		case 0:	//직진도로
			// r runs from 0 to 4. A roll of 0 places an item; 1 to 4 each choose a different
			// pickup shape. Each outcome has a one-in-five chance.
			int r = Random.Range(0, 5);
			
			if(r == 0) {
				// An item takes the place of pickups on this piece, so in this outcome nothing is
				// taken from the pool.
				PlayItems.i.SpawnItem(c);
			} else if (r == 1) {
				int rP = Random.Range(0, 100);
				// rL is −1, 0 or 1, and multiplying it by 0.8 gives the lane: x −0.8, 0 or 0.8.
				int rL = Random.Range(-1, 2);
				
				// The row used is currentStage − 1, so the stage has to be between 1 and 15 to
				// stay inside the 15-row tables. The columns act as cumulative cut points on rP,
				// which runs from 0 to 99. For stage 6, row {0, 40, 60}: rP < 0 would pick 25
				// pickups, rP 0–39 picks 15, and rP 40–99 picks 10.
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// Spacing of 1.5, centred on the piece. z = −1.5 × (12 − i) runs from −18
						// at i = 0, through 0 at i = 12, to 18 at i = 24.
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						// 15 pickups at spacing 2.0. z runs from −14 at i = 0 to 14 at i = 14,
						// centred on i = 7.
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						// 10 pickups at spacing 2.0. z = −2 × (5 − i) runs from −10 at i = 0 to 8
						// at i = 9, so this line reaches further behind the piece's centre than in
						// front of it.
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			} else if (r == 2) {
				int rP = Random.Range(0, 100);
				// rL from 0 to 3 chooses one of four lane changes. Each is a straight run, then
				// one pickup halfway between lanes at the middle index, then the new lane. 0 moves
				// x −0.8 to 0, 1 moves 0 to 0.8, 2 moves 0.8 to 0, and 3 moves 0 to −0.8.
				int rL = Random.Range(0, 4);
				// soulLR1Prob has the same layout and the same cumulative reading as soulSProb.
				if(rP < soulLR1Prob[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(rL == 0) {
							if(i < 12) {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
							} else if(i ==12) {
								// Index 12 sits at z 0, halfway between the two lanes, at x −0.4,
								// so the line bends right over the piece's centre.
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
							}
						} else if (rL == 1) {
							if(i < 12) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
							} else if(i ==12) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
							}
						} else if (rL == 2) {
							if(i < 12) {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
							} else if(i ==12) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
							}
						} else {
							if(i < 12) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
							} else if(i ==12) {
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
							}
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulLR1Prob[Corridors.i.currentStage - 1, 0] + soulLR1Prob[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(rL == 0) {
							if(i < 7) {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
							} else if(i ==7) {
								// For 15 pickups the bend is at i = 7, which is again at z 0
								// because the spacing is 2 and the centre index is 7.
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
							}
						} else if (rL == 1) {
							if(i < 7) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
							} else if(i ==7) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
							}
						} else if (rL == 2) {
							if(i < 7) {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
							} else if(i ==7) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
							}
						} else {
							if(i < 7) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
							} else if(i ==7) {
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
							}
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						if(rL == 0) {
							if(i < 5) {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(5 - i));
							} else if(i ==5) {
								// For 10 pickups the bend is at i = 5, also at z 0. Five pickups
								// come before it and four after it.
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2f*(5 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(5 - i));
							}
						} else if (rL == 1) {
							if(i < 5) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(5 - i));
							} else if(i ==5) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2f*(5 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(5 - i));
							}
						} else if (rL == 2) {
							if(i < 5) {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(5 - i));
							} else if(i ==5) {
								soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2f*(5 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(5 - i));
							}
						} else {
							if(i < 5) {
								soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(5 - i));
							} else if(i ==5) {
								soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2f*(5 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(5 - i));
							}
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			} else if (r == 3) {
				int rP = Random.Range(0, 100);
				// rL 0 or 1 picks the direction of a full crossing from one outer lane to the
				// other.
				int rL = Random.Range(0, 2);
				// Every row of soulLR2Prob is {0, 100}, and only column 0 is compared. Any rP at
				// or above that value takes the 15-pickup branch.
				if(rP < soulLR2Prob[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(rL == 0) {
							if(i < 11) {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
							} else if(i ==11) {
								// The crossing takes two in-between steps, at x −0.27 and 0.27,
								// for i = 11 and i = 12 (z −1.5 and 0). This splits the 1.6 width
								// between the outer lanes into three nearly equal moves.
								soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(12 - i));
							} else if(i==12) {
								soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
							}
						} else {
							if(i < 11) {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
							} else if(i ==11) {
								soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(12 - i));
							} else if(i==12) {
								soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(12 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
							}
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(rL == 0) {
							if(i < 6) {
								// For 15 pickups the two in-between points are at i = 6 and i = 7,
								// which is z −2 and z 0.
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
							} else if(i ==6) {
								soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -2f*(7 - i));
							} else if(i==7) {
								soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
							}
						} else {
							if(i < 6) {
								soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
							} else if(i ==6) {
								soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -2f*(7 - i));
							} else if(i==7) {
								soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -2f*(7 - i));
							} else {
								soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
							}
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			} else if (r == 4) {
				int rP = Random.Range(0, 100);
				// rL is −1, 0 or 1, so the hop can appear in any of the three lanes.
				int rL = Random.Range(-1, 2);
				
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// A hop within one lane. y is 1.2 up to i = 9, then 1.8, 2.3 and 2.7 at i
						// = 10 to 12, then 2.3 and 1.8, and back to 1.2 from i = 15. The peak at i
						// = 12 lies at z 0, right above the piece's centre.
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						// For 15 pickups the arc covers i = 5 to 9 and peaks at i = 7, which is
						// again at z 0.
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 1:	//좌측도로
			// rr runs from 0 to 2, so an item appears one time in three and pickups the other two
			// times.
			int rr = Random.Range(0, 3);

			if(rr == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// Random.Range(−1, 1) returns only −1 or 0, so on this road the line sits at x
				// −0.8 or 0.
				int rL = Random.Range(-1, 1);
				
				// The left road uses the straight-road table soulSProb and its three pattern
				// sizes.
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 2:	//우측도로
			int rrr = Random.Range(0, 3);
			
			if(rrr == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// rL is 0 or 1, so the line sits at x 0 or 0.8, mirroring the left road.
				int rL = Random.Range(0, 2);
				
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 3:	//상하도로
			int rrrr = Random.Range(0, 3);
			
			if(rrrr == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// rL is mapped to −1 or 1 so that the hop always uses an outer lane and never the
				// middle one.
				int rL = Random.Range(0, 2);

				int rLL;
				if(rL == 0) {
					rLL = -1;
				} else {
					rLL = 1;
				}

				// soulUDProb rows are {0, 100} and, as with soulLR2Prob, only column 0 is
				// compared.
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rLL * 0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 4:	//사거리
			// This type has no table roll: whenever pickups appear there are always 25 of them.
			int rrrw = Random.Range(0, 3);
			if(rrrw == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					// A weave combined with a hop. x is 0.8 for i < 10, then 0 at i = 10, −0.5 at
					// 11 and −0.8 at the peak i = 12. It swings back through −0.5 and 0 to 0.8
					// from i = 15, while y rises and falls over the same indexes.
					if(i < 10) {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
					} else if(i == 10) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
					} else if(i == 11) {
						soul.transform.position = c.transform.position + new Vector3(-0.5f, 2.3f, -1.5f*(12 - i));
					} else if(i == 12) {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.7f, -1.5f*(12 - i));
					} else if(i == 13) {
						soul.transform.position = c.transform.position + new Vector3(-0.5f, 2.3f, -1.5f*(12 - i));
					} else if(i == 14) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 5:	//사거리 뒤집힌 ✛
			int rrre = Random.Range(0, 3);
			if(rrre == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					// This is the mirror of type 4: the line starts and ends at x −0.8 and swings
					// to 0.8 at the peak.
					if(i < 10) {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
					} else if(i == 10) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
					} else if(i == 11) {
						soul.transform.position = c.transform.position + new Vector3(0.5f, 2.3f, -1.5f*(12 - i));
					} else if(i == 12) {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 2.7f, -1.5f*(12 - i));
					} else if(i == 13) {
						soul.transform.position = c.transform.position + new Vector3(0.5f, 2.3f, -1.5f*(12 - i));
					} else if(i == 14) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 6:	//3방향 T
			int rrrr2 = Random.Range(0, 3);
			
			if(rrrr2 == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// The same hop as type 3, except that rL can be −1, 0 or 1, so the middle lane is
				// possible here.
				int rL = Random.Range(-1, 2);
				
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 7:	//오르막 도로
			int rrrr3 = Random.Range(0, 3);
			
			if(rrrr3 == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// A single lane of 30 pickups at spacing 1.3. z = −1.3 × (12 − i) runs from −15.6
				// at i = 0 to 22.1 at i = 29.
				int rL = Random.Range(-1, 2);
				for(int i = 0; i < 30; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(30, soul, i);
					
					// Two hops: the first peaks at i = 8 (z −5.2) and the second at i = 23 (z
					// 14.3). Index 5 matches none of the exact tests and falls into the i < 21
					// branch, so it sits at 1.2 like the indexes around it.
					if(i < 5) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.3f*(12 - i));
					} else if(i == 6) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.3f*(12 - i));
					} else if(i == 7) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.3f*(12 - i));
					} else if(i == 8) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.3f*(12 - i));
					} else if(i == 9) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.3f*(12 - i));
					} else if(i == 10) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.3f*(12 - i));
					} else if(i < 21) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.3f*(12 - i));
					} else if(i == 21) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.3f*(12 - i));
					} else if(i == 22) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.3f*(12 - i));
					} else if(i == 23) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.3f*(12 - i));
					} else if(i == 24) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.3f*(12 - i));
					} else if(i == 25) {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.3f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.3f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 8:	//ㅏ자형 방
			int a = Random.Range(0, 3);
			if(a == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// The lane is fixed at x −0.8 with no lane roll. The sizes come from the
				// straight-road table.
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 9:	//ㄴ자형 방
			int b = Random.Range(0, 3);
			if(b == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// Same as type 8, but with the lane fixed at x 0.8.
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 10:	//ㄱ자형 방
			int c1 = Random.Range(0, 3);
			if(c1 == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// The hop pattern with the lane fixed at x −0.8, sized from soulUDProb.
				int rP = Random.Range(0, 100);
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 11:	//ㄲ자형 방
			int d1 = Random.Range(0, 3);
			if(d1 == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// The hop pattern with the lane fixed at x 0.8.
				int rP = Random.Range(0, 100);
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 12:	//ㄱ자형 방2
			int e = Random.Range(0, 3);
			if(e == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// Random.Range(−1, 1) gives −1 or 0, so the hop sits at x −0.8 or 0.
				int rL = Random.Range(-1, 1);
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 13:	//ㄴ자형 방2
			int f = Random.Range(0, 3);
			if(f == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				// rL 0 or 1 puts the hop at x 0 or 0.8, mirroring type 12.
				int rL = Random.Range(0, 2);
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(rL * 0.8f, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 14:	//ㅗ자형 방
			int g = Random.Range(0, 3);
			if(g == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				// The hop pattern in the middle lane, at x 0.
				int rP = Random.Range(0, 100);
				if(rP < soulUDProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						if(i < 10) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
						} else if(i == 10) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
						} else if(i == 11) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.3f, -1.5f*(12 - i));
						} else if(i == 12) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.7f, -1.5f*(12 - i));
						} else if(i == 13) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.3f, -1.5f*(12 - i));
						} else if(i == 14) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -1.5f*(12 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						if(i < 5) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
						} else if(i == 5) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -2f*(7 - i));
						} else if(i == 6) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.3f, -2f*(7 - i));
						} else if(i == 7) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.7f, -2f*(7 - i));
						} else if(i == 8) {
							soul.transform.position = c.transform.position + new Vector3(0, 2.3f, -2f*(7 - i));
						} else if(i == 9) {
							soul.transform.position = c.transform.position + new Vector3(0, 1.8f, -2f*(7 - i));
						} else {
							soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
						}
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 15:	//ㅡ자형 방
			// This type has no item roll, so pickups always appear. h chooses 25 or 15 with equal
			// chance, and no table is read.
			int h = Random.Range(0, 2);
			if(h == 0) {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					if(i < 12) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
					} else if(i ==12) {
						// The line shifts from the middle lane toward x −0.8, passing −0.4 at i =
						// 12, which is z 0.
						soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 15; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(15, soul, i);
					
					if(i < 7) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
					} else if(i ==7) {
						soul.transform.position = c.transform.position + new Vector3(-0.4f, 1.2f, -2f*(7 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -2f*(7 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 16:	//ㅡ자형 방 뒤집힌 형태
			int h2 = Random.Range(0, 2);
			if(h2 == 0) {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					if(i < 12) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
					} else if(i ==12) {
						// The mirror of type 15: the line shifts from the middle lane toward x 0.8
						// through 0.4.
						soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 15; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(15, soul, i);
					
					if(i < 7) {
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2f*(7 - i));
					} else if(i ==7) {
						soul.transform.position = c.transform.position + new Vector3(0.4f, 1.2f, -2f*(7 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -2f*(7 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 17:	//ㄱ자형 방2 뒤집힌형태
			// j is 0 or 1 and chooses between the 25-pickup and 15-pickup crossings.
			int j = Random.Range(0, 2);
			
			//튜토리얼 1스테이지에서는 강제로 오는 길을 잘 체크해야 한다.
			if(Corridors.i.stageTutorial) {
				// Overriding j after the roll makes a tutorial always get the 15-pickup crossing,
				// whatever value was rolled.
				j = 1;
			}
			
			if(j == 0) {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					if(i < 11) {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
					} else if(i == 11) {
						soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(12 - i));
					} else if(i == 12) {
						soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 15; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(15, soul, i);
					
					if(i < 6) {
						// This 15-pickup crossing uses spacing 1.5 rather than 2, so z runs from
						// −10.5 (i = 0) to 10.5 (i = 14). It moves from x 0.8 to −0.8 through
						// ±0.27 at i = 6 and i = 7.
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(7 - i));
					} else if(i == 6) {
						soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(7 - i));
					} else if(i == 7) {
						soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(7 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(7 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 18:	//ㄴ자형 방2 뒤집힌형태
			int k = Random.Range(0, 2);
			if(k == 0) {
				for(int i = 0; i < 25; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(25, soul, i);
					
					if(i < 11) {
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(12 - i));
					} else if(i == 11) {
						soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(12 - i));
					} else if(i == 12) {
						soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(12 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(12 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			} else {
				for(int i = 0; i < 15; i++) {
					GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
					soulPool.RemoveAt(soulPool.Count - 1);
					
					SetSoulType(15, soul, i);
					
					if(i < 6) {
						// The mirror of type 17: the crossing goes from x −0.8 to 0.8. This type
						// has no tutorial override.
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 1.2f, -1.5f*(7 - i));
					} else if(i == 6) {
						soul.transform.position = c.transform.position + new Vector3(-0.27f, 1.2f, -1.5f*(7 - i));
					} else if(i == 7) {
						soul.transform.position = c.transform.position + new Vector3(0.27f, 1.2f, -1.5f*(7 - i));
					} else {
						soul.transform.position = c.transform.position + new Vector3(0.8f, 1.2f, -1.5f*(7 - i));
					}
					
					ArrangeSoul(soul, c);
					
					StartCoroutine(PlayAni(0.1f*i, soul));
				}
			}
			break;
		case 19:
			int rrrr4 = Random.Range(0, 3);
			if(rrrr4 == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// Types 19 to 21 place their lines at a height of 0.5 instead of 1.2. Here
						// the lane is x −0.8, with sizes from the straight-road table.
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 0.5f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 0.5f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(-0.8f, 0.5f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 20:
			int m = Random.Range(0, 3);
			if(m == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// A straight line in the middle lane at height 0.5.
						soul.transform.position = c.transform.position + new Vector3(0, 0.5f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0, 0.5f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0, 0.5f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 21:
			int n = Random.Range(0, 3);
			if(n == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// A straight line at x 0.8 and height 0.5.
						soul.transform.position = c.transform.position + new Vector3(0.8f, 0.5f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0.8f, 0.5f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0.8f, 0.5f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		case 22:
			int o = Random.Range(0, 3);
			if(o == 0) {
				PlayItems.i.SpawnItem(c);
			} else {
				int rP = Random.Range(0, 100);
				if(rP < soulSProb[Corridors.i.currentStage - 1, 0]) {
					for(int i = 0; i < 25; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(25, soul, i);
						
						// A straight line in the middle lane at the usual height of 1.2, with no
						// lane roll.
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -1.5f*(12 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else if (rP < soulSProb[Corridors.i.currentStage - 1, 0] + soulSProb[Corridors.i.currentStage - 1, 1]) {
					for(int i = 0; i < 15; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(15, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2.0f*(7 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				} else {
					for(int i = 0; i < 10; i++) {
						GameObject soul = soulPool[soulPool.Count - 1] as GameObject;
						soulPool.RemoveAt(soulPool.Count - 1);
						
						SetSoulType(10, soul, i);
						
						soul.transform.position = c.transform.position + new Vector3(0, 1.2f, -2.0f*(5 - i));
						
						ArrangeSoul(soul, c);
						
						StartCoroutine(PlayAni(0.1f*i, soul));
					}
				}
			}
			break;
		}
	}
	
	//Soul 오브젝트가 발광하도록 애니메이션을 실행하는 코루틴 함수
	IEnumerator PlayAni(float delay, GameObject soul) {
		// After the delay, the animation starts only if MainControl still reports play as active.
		// A pickup placed just before play stops keeps its place but never starts animating.
		yield return new WaitForSeconds(delay);
		
		// The check happens when the delay ends, not when the pickup was placed, so a stop during
		// the wait is respected.
		if(MainControl.i.playing) {
			soul.GetComponent<Soul>().ani.Play();
		}
	}
	
	//도로의 진행방향에 따라 생성되는 소울 아이템의 방향을 긴 도로의 반대방향으로 맞게 회전시키는 함수
	//주요 로직은 int cDir(GameObject c)함수에 구현되어 있다.
	public void ArrangeSoul(GameObject s, GameObject c) {
		// cDir values 1 to 4 rotate the pickup around the corridor's position by 0, 90, 180 or 270
		// degrees about world up. This moves the pickup's position as well as its facing; any
		// other value leaves it where the spawner put it. Example: an offset of (0, 1.2, −3) with
		// cDir 2 ends at (−3, 1.2, 0). cDir is called once per test, so up to four times per
		// pickup.
		if(Corridors.i.cDir(c) == 1) {
			// A turn of 0 degrees leaves the pickup as it is. cDir 1 is the heading the spawn
			// offsets are written for.
			s.transform.RotateAround(c.transform.position, Vector3.up, 0);	//방향을 바꾸어준다.
		}
		if(Corridors.i.cDir(c) == 2) {
			s.transform.RotateAround(c.transform.position, Vector3.up, 90);
		}
		if(Corridors.i.cDir(c) == 3) {
			s.transform.RotateAround(c.transform.position, Vector3.up, 180);
		}
		if(Corridors.i.cDir(c) == 4) {
			s.transform.RotateAround(c.transform.position, Vector3.up, 270);
		}
	}

	//소울들을 y축을 기준으로 회전시키는 함수 - 도로가 회전하면 소울들도 회전시킨다.
	public void RotateSouls(GameObject c) {
		// Walks all 400 slots, so LoadSoul must have filled every one; a null slot would throw on
		// the transform access.
		for(int i = 0; i < 400; i++) {
			// Only pickups below a world height of 5 are turned 180 degrees around c's position.
			// Pickups at or above that height are left where they are.
			if(AllSouls[i].transform.position.y < 5f)
				AllSouls[i].transform.RotateAround(c.transform.position, Vector3.up, 180);
		}
	}

	//소울들을 리셋하는 함수이다.
	public void ResetSouls() {
		// ToPool is called on every pickup LoadSoul created, including ones already in the pool.
		for(int i = 0; i < 400; i++) {
			AllSouls[i].GetComponent<Soul>().ToPool();
		}
		
		// The gauge is reset together with the pickups, so a new run starts with an empty gauge.
		MenuControl.i.soulGauge.value = 0;
		
		// All four gauge components are disabled on every reset, whichever of them were enabled
		// before.
		MenuControl.i.gaugeA.enabled = false;
		MenuControl.i.gaugeB.enabled = false;
		MenuControl.i.gaugeC.enabled = false;
		MenuControl.i.gaugeD.enabled = false;
	}
}
