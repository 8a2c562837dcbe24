using UnityEngine;

/// <summary>
/// One pickup (soul, song or gingerbread): its skin textures and its way back to the pool.
/// </summary>
public class Soul : MonoBehaviour {
	public GameObject moveTarget;
	public Camera gameCamera;
	public Renderer soulRenderer;

	public Texture2D blueSoul;
	public Texture2D yellowSoul;
	public Texture2D redSoul;
	public Texture2D whiteSong;
	public Texture2D greenSong;
	public Texture2D pinkSong;
	public Texture2D blueGinger;
	public Texture2D yellowGinger;
	public Texture2D brownGinger;

	public Animation ani;

	void Update(){
		// 놓인 소울을 플레이어가 5 넘게 지나가면 풀로 돌려 다시 쓴다
		if(transform.position.y < 5 && moveTarget.transform.position.z > transform.position.z + 5)
			ToPool();
	}

	public void ToPool(){
		transform.parent = Souls.i.transform;
		transform.localPosition = new Vector3(-10, 30, -10);
		ani.Stop();
		if(!Souls.i.soulPool.Contains(gameObject))
			Souls.i.soulPool.Add(gameObject);
	}
}
