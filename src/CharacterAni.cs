using UnityEngine;

/// <summary>
/// The character's model: ani is the object whose Animation plays it.
/// </summary>
public class CharacterAni : MonoBehaviour {
	public static CharacterAni i;

	public GameObject ani;

	void Awake(){
		i = this;
	}
}
