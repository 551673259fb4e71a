using UnityEngine;

/// <summary>
/// The home screen: the saved mute setting, the home music, the rating cover and quitting.
/// </summary>
public class HomeManager : SingletonMono<HomeManager> {
	/// <summary>
	/// 1 muted, 0 sound on; loaded in Awake, before the sound button's Start picks its icon.
	/// </summary>
	public static int mute = 0;
	public AudioSource nhacNen;
	/// <summary>
	/// The rating cover that FiveStar opens.
	/// </summary>
	public GameObject cover;
	public string linkStore;

	protected override void Awake() {
		base.Awake();
		mute = PlayerPrefs.GetInt("mute", 0);
	}

	void Start() {
		if (mute != 1) {
			PlayMusic();
		}
	}

	public void PlayMusic() {
		nhacNen.Play();
	}

	public void StopMusic() {
		nhacNen.Stop();
	}

	public void ShowCover() {
		cover.SetActive(true);
	}

	public void Agree() {
		Application.OpenURL(linkStore);
		cover.SetActive(false);
	}

	public void Remind() {
		cover.SetActive(false);
	}

	public void Cancel() {
		cover.SetActive(false);
	}

	public void QuitGame() {
		Application.Quit();
	}
}
