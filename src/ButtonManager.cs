/*
 * Routes UI button clicks to the GameManager and HomeManager singletons, reached through
 * SingletonMono<T>.instance, and holds the betting logic for six symbol buttons and six chip
 * buttons. Chip buttons set GameManager.menhGiaDangDanh, the value each later stake uses. Symbol
 * buttons pick the target by moving one shared cover object under themselves and recording
 * curChoice and loaidangdanh. Each stake checks yourMoney against tongtien plus the chip value
 * before it adds to tongtien and calls AddMoneyCard. The static disableButton flag, shared by
 * every instance, blocks Xoc, Mo and all staking while set, and the sound toggles persist
 * HomeManager.mute through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {
	/// <summary>
	/// Per-instance guard so that CheckChangeButtonImage starts its polling loop at most once per
	/// button; any later call on the same button ends at once.
	/// </summary>
	bool isCheck = false;
	/// <summary>
	/// Static, so one assignment affects every ButtonManager in the scene. While it is true, Xoc,
	/// Mo and the symbol buttons do nothing, and the chip buttons still record their value but
	/// stake nothing.
	/// </summary>
	public static bool disableButton = false;
	// Use this for initialization
	void Start() {
		// Setup depends on the GameObject's name. The object named "sound" shows the sprite that
		// matches the current mute state (1 means muted), so the name must be spelled exactly for
		// the icon to be right on load.
		if (this.name == "sound") {
			if (HomeManager.mute == 1) {
				this.transform.GetComponent<Image>()	.sprite = Resources.Load<Sprite> ("Sprites/mute");
			} else {
				this.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound");
			}
		}
		// The 5 chip starts its highlight loop at scene start, so its sprite follows
		// menhGiaDangDanh before any chip is tapped; the other chips begin watching only after
		// their first click.
		if (this.name == "5k") {
			StartCoroutine(CheckChangeButtonImage(5));
		}
	}

	/// <summary>
	/// From here down to Next2Vong, the handlers forward to GameManager without checking
	/// disableButton or money, so any guard for these actions must live in GameManager. Most of
	/// them call the GameManager method that has the same name.
	/// </summary>
	public void ApplyNut1() {
		SingletonMono<GameManager>.instance.ApplyNut1();
	}

	public void ApplyNut2() {
		SingletonMono<GameManager>.instance.ApplyNut2();
	}

	public void ApplyNut3() {
		SingletonMono<GameManager>.instance.ApplyNut3();
	}

	public void ApplyNut4() {
		SingletonMono<GameManager>.instance.ApplyNut4();
	}

	public void ResetRule() {
		SingletonMono<GameManager>.instance.ResetRule();
	}


	public void ApplyRule1() {
		SingletonMono<GameManager>.instance.ApplyRule1();
	}

	public void ApplyRule2() {
		SingletonMono<GameManager>.instance.ApplyRule2();
	}

	public void Button1() {
		SingletonMono<GameManager>.instance.Button1();
	}

	public void Button2() {
		SingletonMono<GameManager>.instance.Button2();
	}

	public void Button3() {
		SingletonMono<GameManager>.instance.Button3();
	}

	public void Button4() {
		SingletonMono<GameManager>.instance.Button4();
	}

	public void Button5() {
		SingletonMono<GameManager>.instance.Button5();
	}

	public void Button6() {
		SingletonMono<GameManager>.instance.Button6();
	}


	public void CoNaiKhongCoGa() {
		SingletonMono<GameManager>.instance.CoNaiKhongCoGa();
	}

	public void CoCaKhongCoCua() {
		SingletonMono<GameManager>.instance.CoCaKhongCoCua();
	}

	public void CoTomKhongCoBau() {
		SingletonMono<GameManager>.instance.CoTomKhongCoBau();
	}

	public void HaiBau() {
		
		SingletonMono<GameManager>.instance.HaiBau();
	}

	public void HaiCa() {
		SingletonMono<GameManager>.instance.HaiCa();
	}

	public void HaiTom() {
		SingletonMono<GameManager>.instance.HaiTom();
	}

	public void CoBauVaTom() {
		SingletonMono<GameManager>.instance.CoBauVaTom();
	}

	public void CoGaVaCua() {
		SingletonMono<GameManager>.instance.CoGaVaCua();
	}

	/// <summary>
	/// The four Nut direction handlers each call a GameManager method with a different name from
	/// the handler, so searching by handler name will not find the target.
	/// </summary>
	public void NutTren() {
		SingletonMono<GameManager>.instance.HaiNai1NgauNhien();
	}

	public void NutDuoi() {
		
		SingletonMono<GameManager>.instance.MotCua2NgauNhien();
	}

	public void NutTrai() {
		SingletonMono<GameManager>.instance.CaGaNai();
	}

	public void NutPhai() {
		SingletonMono<GameManager>.instance.CuaBauTom();
	}

	public void KoBau() {
		SingletonMono<GameManager>.instance.KoBau();
	}

	public void KoCua() {
		SingletonMono<GameManager>.instance.KoCua();
	}

	public void KoTom() {
		SingletonMono<GameManager>.instance.KoTom();
	}

	public void KoCa() {
		SingletonMono<GameManager>.instance.KoCa();
	}

	public void KoGa() {
		SingletonMono<GameManager>.instance.KoGa();
	}

	public void KoNai() {
		SingletonMono<GameManager>.instance.KoNai();
	}

	public void Next1Vong() {
		SingletonMono<GameManager>.instance.Next1Vong();
	}

	public void Next2Vong() {
		SingletonMono<GameManager>.instance.Next2Vong();
	}


	/// <summary>
	/// Agree, Remind, Cancel and FiveStar need a HomeManager in the current scene. FiveStar calls
	/// ShowCover rather than a method of its own name.
	/// </summary>
	public void Agree() {
		SingletonMono<HomeManager>.instance.Agree();
	}

	public void Remind() {
		SingletonMono<HomeManager>.instance.Remind();
	}

	public void Cancel() {
		SingletonMono<HomeManager>.instance.Cancel();
	}
	public void FiveStar() {
		SingletonMono<HomeManager>.instance.ShowCover();
	}

	/// <summary>
	/// Scene changes use the legacy Application.LoadLevel with a scene name that must match a scene
	/// in the build settings. Loading unloads the current scene's objects, which ends any
	/// coroutines started on them.
	/// </summary>
	public void Play() {
		Application.LoadLevel("Main");
	}

	public void LeaderBoard() {
		Application.LoadLevel("LeaderBoard");
	}

	public void CancelRule() {
		SingletonMono<GameManager>.instance.CancelRule();
	}

	/// <summary>
	/// Flips HomeManager.mute between 0 and 1, swaps the icon sprite and saves the new value under
	/// the PlayerPrefs key "mute". It then stops or starts the music through HomeManager. Any mute
	/// value other than 0 takes the else branch and becomes 0, which plays music.
	/// </summary>
	public void Sound() {
		if (HomeManager.mute == 0) {
			HomeManager.mute = 1;
			this.transform.GetComponent<Image>()                               .sprite = Resources.Load<Sprite>("Sprites/mute");
			PlayerPrefs.SetInt ("mute", 1);
			if (HomeManager.mute == 1) {
				SingletonMono<HomeManager>.instance.StopMusic ();
			} else {
				SingletonMono<HomeManager>.instance.PlayMusic ();
			}
		}
		else
		{
			HomeManager.mute = 0;
			this.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound");
			PlayerPrefs.SetInt ("mute", 0);
			if (HomeManager.mute == 1) {
				SingletonMono<HomeManager>.instance.StopMusic ();
			} else {
				SingletonMono<HomeManager>.instance.PlayMusic ();
			}
		}
	}

	/// <summary>
	/// Same toggle as Sound, sharing the same mute flag and saved key, but the music is driven
	/// through GameManager, so this handler works only in a scene where GameManager exists.
	/// </summary>
	public void MainSound() {
		if (HomeManager.mute == 0) {
			HomeManager.mute = 1;
			this.transform.GetComponent<Image>()                               .sprite = Resources.Load<Sprite>("Sprites/mute");
			PlayerPrefs.SetInt ("mute", 1);
			if (HomeManager.mute == 1) {
				SingletonMono<GameManager>.instance.StopMusic ();
			} else {
				SingletonMono<GameManager>.instance.PlayMusic ();
			}
		}
		else
		{
			HomeManager.mute = 0;
			this.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound");
			PlayerPrefs.SetInt ("mute", 0);
			if (HomeManager.mute == 1) {
				SingletonMono<GameManager>.instance.StopMusic ();
			} else {
				SingletonMono<GameManager>.instance.PlayMusic ();
			}
		}
	}

	public void Home() {
		Application.LoadLevel("Home");
	}

	/// <summary>
	/// Both Xoc and Mo are dropped silently while disableButton is set.
	/// </summary>
	public void Xoc() {
		if (!disableButton) {
			SingletonMono<GameManager>.instance.Xoc ();
		}
	}

	public void Mo() {
		if (!disableButton) {
			SingletonMono<GameManager>.instance.Mo ();
		}
	}

	/// <summary>
	/// Each chip handler first starts its own highlight loop and records its value as
	/// menhGiaDangDanh, even when betting is blocked, so the value is ready for the next symbol
	/// tap. Staking happens only when disableButton is off, chuaxoc is false and a symbol has been
	/// picked, which means curChoice is set.
	/// </summary>
	public void Money1k() {
		StartCoroutine(CheckChangeButtonImage(1));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 1;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			// Balance check against tongtien already staked plus the chip value; for example, with
			// yourMoney 3 a 5 chip shows the not-enough-money message and stakes nothing.
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 1) {
				// The message coroutine runs on this button, so it stops early if the button is
				// destroyed or deactivated.
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			} else {
				// Because of the check above, tongtien stays at or below yourMoney on this path.
				SingletonMono<GameManager>.instance.tongtien++;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Same flow as Money1k with value 2. For example, with yourMoney 10 and tongtien 9, the test
	/// 10 &lt; 11 shows the message and tongtien stays 9.
	/// </summary>
	public void Money2k() {
		StartCoroutine(CheckChangeButtonImage(2));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 2;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 2) {
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			} else {
				SingletonMono<GameManager>.instance.tongtien+=2;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Same flow with value 5. For example, with yourMoney 20 and tongtien 15, the test 20 &lt; 20
	/// is false, so the stake goes through and tongtien becomes 20, exactly the balance.
	/// </summary>
	public void Money5k() {
		StartCoroutine(CheckChangeButtonImage(5));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 5;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 5) {
				StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
			} else {
				SingletonMono<GameManager>.instance.tongtien+=5;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Same flow with value 10; menhGiaDangDanh changes even when the stake is refused.
	/// </summary>
	public void Money10k() {
		StartCoroutine(CheckChangeButtonImage(10));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 10;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 10) {
				StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
			} else {
				SingletonMono<GameManager>.instance.tongtien+=10;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Same flow with value 20.
	/// </summary>
	public void Money20k() {
		StartCoroutine(CheckChangeButtonImage(20));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 20;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 20) {
				StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
			} else {
				SingletonMono<GameManager>.instance.tongtien+=20;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Hides the chip bar through GameManager's animation; no state in this class changes.
	/// </summary>
	public void CloseBarTien() {
		SingletonMono<GameManager> .instance.PlayAnimHideBarTien ();
	}

	/// <summary>
	/// Same flow with value 40.
	/// </summary>
	public void Money40k() {
		StartCoroutine(CheckChangeButtonImage(40));
		SingletonMono<GameManager>.instance.menhGiaDangDanh = 40;
		if (!disableButton && !SingletonMono<GameManager>.instance.chuaxoc && SingletonMono<GameManager>.instance.curChoice != null) {
			if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + 40) {
				StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
			} else {
				SingletonMono<GameManager>.instance.tongtien+=40;
				SingletonMono<GameManager>.instance.AddMoneyCard ();
			}
		}
	}

	/// <summary>
	/// Symbol handler for loaidangdanh 1. Ca, Cua, Ga, Nai and Tom repeat this flow with codes 2,
	/// 3, 4, 5 and 6 and their own f_ flags.
	/// </summary>
	public void Bau() {
		if (!disableButton) {
			// When chuaxoc is true, a tap starts Xoc instead of betting and clears this symbol's
			// f_bau flag.
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				// While f_bau is set, the next tap only opens the chip bar. It clears
				// isShowBartien, resets the flag and returns before any stake or cover change, so
				// the tap after that one bets.
				if (SingletonMono<GameManager>.instance.f_bau) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_bau = false;
					return;
				} else {
					// The code is stored before the selection check, so re-tapping the same symbol
					// keeps it.
					SingletonMono<GameManager>.instance.loaidangdanh = 1;
					// Comparing instance IDs tells a new target apart from a re-tap; only a change
					// of target rebuilds the cover.
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							// At most one cover exists at a time across all symbol buttons,
							// because curCover lives on GameManager.
							Destroy(SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						// Assigning transform.parent keeps the world position and scale, so
						// localScale and localPosition are set after it to place the cover at (0,
						// -2, 0) under this button.
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						// curChoice is set before the money check, so the target stays selected
						// even when the stake is refused, and the chip handlers can stake on it
						// later.
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						// Stakes the current chip value on the newly chosen symbol. For example,
						// with yourMoney 100, tongtien 30 and chip 20, tongtien becomes 50 and
						// AddMoneyCard runs once. With menhGiaDangDanh 0 nothing is staked, though
						// the message still shows if yourMoney is already below tongtien.
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						// A re-tap of the selected symbol stakes another chip without touching the
						// cover. For example, with tongtien 50, chip 20 and yourMoney 60, the
						// stake is refused because 60 < 70.
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_bau = false;
			}
			// Reached after a stake attempt or a Xoc start, but not after the f_bau early return.
			SingletonMono<GameManager>.instance.PlayAnimShowBarTien();
		}
	}

	/// <summary>
	/// Same flow as Bau, with loaidangdanh 3 and flag f_cua.
	/// </summary>
	public void Cua() {
		if (!disableButton) {
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				if (SingletonMono<GameManager>.instance.f_cua) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_cua = false;
					return;
				} else {
					SingletonMono<GameManager>.instance.loaidangdanh = 3;
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							Destroy(SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_cua = false;
			}
			SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
		}
	}

	/// <summary>
	/// Same flow as Bau, with loaidangdanh 6 and flag f_tom.
	/// </summary>
	public void Tom() {
		if (!disableButton) {
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				if (SingletonMono<GameManager>.instance.f_tom) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_tom = false;
					return;
				} else {
					SingletonMono<GameManager>.instance.loaidangdanh = 6;
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							Destroy (SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_tom = false;
			}
			SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
		}
	}

	/// <summary>
	/// Same flow as Bau, with loaidangdanh 2 and flag f_ca.
	/// </summary>
	public void Ca() {
		if (!disableButton) {
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				if (SingletonMono<GameManager>.instance.f_ca) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_ca = false;
					return;
				} else {
					SingletonMono<GameManager>.instance.loaidangdanh = 2;
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							Destroy (SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_ca = false;
			}
			SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
		}
	}

	/// <summary>
	/// Same flow as Bau, with loaidangdanh 4 and flag f_ga.
	/// </summary>
	public void Ga() {
		if (!disableButton) {
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				if (SingletonMono<GameManager>.instance.f_ga) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_ga = false;
					return;
				} else {
					SingletonMono<GameManager>.instance.loaidangdanh = 4;
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							Destroy (SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_ga = false;
			}
			SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
		}
	}

	/// <summary>
	/// Same flow with loaidangdanh 5 and flag f_nai, but the chip bar call sits inside each branch
	/// instead of after the outer if. The f_nai branch has nothing after it, so it needs no return.
	/// </summary>
	public void Nai() {
		if (!disableButton) {
			if (!SingletonMono<GameManager>.instance.chuaxoc) {
				if (SingletonMono<GameManager>.instance.f_nai) {
					SingletonMono<GameManager>.instance.isShowBartien = false;
			
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
					SingletonMono<GameManager>.instance.f_nai = false;
				} else {
					SingletonMono<GameManager>.instance.loaidangdanh = 5; 
					if (SingletonMono<GameManager>.instance.curChoice == null || SingletonMono<GameManager>.instance.curChoice.GetInstanceID() != this.gameObject.GetInstanceID()) {
						if (SingletonMono<GameManager>.instance.curCover != null) {
							Destroy (SingletonMono<GameManager>.instance.curCover);
						}
						GameObject cover = Resources.Load ("Prefabs/cover", typeof(GameObject)) as GameObject;
						SingletonMono<GameManager>.instance.curCover = GameObject.Instantiate (cover, Vector3.zero, Quaternion.identity) as GameObject;
						SingletonMono<GameManager>.instance.curCover.transform.parent = this.transform;
						SingletonMono<GameManager>.instance.curCover.name = "cover";	
						SingletonMono<GameManager>.instance.curCover.transform.localScale = Vector3.one;
						SingletonMono<GameManager>.instance.curCover.transform.localPosition = new Vector3 (0, -2, 0);
						SingletonMono<GameManager>.instance.curChoice = this.gameObject;
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					} else {
						if (SingletonMono<GameManager>.instance.yourMoney < SingletonMono<GameManager>.instance.tongtien + SingletonMono<GameManager>.instance.menhGiaDangDanh) {
							StartCoroutine (SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien ());
						} else if (SingletonMono<GameManager>.instance.menhGiaDangDanh > 0) {
							SingletonMono<GameManager>.instance.tongtien += SingletonMono<GameManager>.instance.menhGiaDangDanh;
							SingletonMono<GameManager>.instance.AddMoneyCard ();
						}
					}
					// The betting path shows the chip bar after the stake attempt, matching the
					// trailing call in the other symbol handlers.
					SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				}
			} else {
				SingletonMono<GameManager>.instance.PlayAnimShowBarTien ();
				SingletonMono<GameManager>.instance.Xoc ();
				SingletonMono<GameManager>.instance.f_nai = false;
			}
		}
	}

	/// <summary>
	/// Polls every 0.01 s. It shows the Button's pressed sprite while menhGiaDangDanh equals this
	/// button's value and its disabled sprite otherwise, which highlights the active chip. The loop
	/// has no exit of its own; it ends when Unity stops the coroutine, as when the object is
	/// destroyed or deactivated.
	/// </summary>
	IEnumerator CheckChangeButtonImage(int menhgia) {
		// Because of the isCheck guard, this button watches the value from its first call for its
		// whole lifetime; later calls with another value change nothing.
		if (!isCheck) {
			isCheck = true;
			while (true) {
				if (SingletonMono<GameManager>.instance.menhGiaDangDanh == menhgia) {
					// Both sprites come from the Button's SpriteState, so they must be assigned on
					// the Button or the Image receives a null sprite.
					this.transform.GetComponent<Image> ().sprite = this.transform.GetComponent<Button> ().spriteState.pressedSprite;
				} else {
					this.transform.GetComponent<Image> ().sprite = this.transform.GetComponent<Button> ().spriteState.disabledSprite;
				}
				yield return new WaitForSeconds (0.01f);
			}
		} else {
			yield return null;
		}
	}

	/// <summary>
	/// Quit goes through HomeManager, so it needs that singleton in the current scene.
	/// </summary>
	public void Quit() {
		SingletonMono<HomeManager>.instance.QuitGame ();
	}
}
