/*
 * Shows and stores a mute setting. Start reads the saved "muteonabt" string: "true" silences the
 * AudioListener and shows sprite2, and any other value sets full volume with sprite1.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {
	public Sprite sprite1 ;
	public Sprite sprite2 ;
	public SpriteRenderer spriteRenderer ;
	public static mute_sprite mee ;
	public static bool mute1 { get { return PlayerPrefs.GetString("muteonabt") == "true"; } }
	
	// Use this for initialization
	void Start () {
		mee = this;
		spriteRenderer = this.GetComponent<SpriteRenderer>();
		if(spriteRenderer.sprite == null)
		{
			spriteRenderer.sprite = sprite1;
		}
		if (PlayerPrefs.GetString("muteonabt") == "true") {
			print ("in muteeeeeeeeee");
			AudioListener.volume=0;
			spriteRenderer.sprite=sprite2;
		} else {
			AudioListener.volume=1;
			print ("sounddddddddddd");
			spriteRenderer.sprite=sprite1;
		}

	}

	void Update(){
		if(Input.GetMouseButtonDown(0))
		{
		}
	}

	/// <summary>
	/// Flips the sprite and the saved string together; the volume follows them only when Start next
	/// runs.
	/// </summary>
	public void ChangeTheDamnSprite(){
		if (spriteRenderer.sprite == sprite1) {
						PlayerPrefs.SetString ("muteonabt", "true");
						spriteRenderer.sprite = sprite2;
				} else {
						PlayerPrefs.SetString ("muteonabt", "false");
						spriteRenderer.sprite = sprite1;
				}
	}

}
