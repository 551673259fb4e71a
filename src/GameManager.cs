using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The table: three dice under the bowl, the chip being staked on one symbol, the reveal that
/// settles the round, and the preset rule that fixes the next shake.
/// Faces: 1 Bau, 2 Ca, 3 Cua, 4 Ga, 5 Nai, 6 Tom.
/// </summary>
public class GameManager : SingletonMono<GameManager> {
	static readonly string[] tenMat = { "", "bau", "ca", "cua", "ga", "nai", "tom" };

	/// <summary>
	/// Balance in k; tongtien is the total staked this round, menhGiaDangDanh the chip picked (0
	/// until one is) and loaidangdanh the symbol chosen.
	/// </summary>
	public int yourMoney = 100;
	public int tongtien = 0;
	public int menhGiaDangDanh = 0;
	public int loaidangdanh = 0;
	/// <summary>
	/// Not shaken yet; cleared by Xoc, set again when Mo ends the round.
	/// </summary>
	public bool chuaxoc = true;
	public bool isShowBartien = false;
	/// <summary>
	/// Set by each shake; a symbol's first click after it only shows the chip bar.
	/// </summary>
	public bool f_bau, f_cua, f_tom, f_ca, f_ga, f_nai;
	public GameObject curChoice;
	public GameObject curCover;

	public Text textTien;
	public GameObject theTien;
	public GameObject thongBaoKhongDuTien;
	public Animator barTien;
	public GameObject bat;
	public Image[] anhXucXac;
	public AudioSource nhacNen;

	int[] xucXac = new int[3];
	/// <summary>
	/// The pending rule: a face for each die (0 for any) and a face that must not show; it holds
	/// for soVong shakes after choVong shakes of pure chance.
	/// </summary>
	int[] luat = null;
	int matKhongCo = 0;
	int soVong = 1;
	int choVong = 0;

	void Start() {
		textTien.text = yourMoney + "k";
		if (HomeManager.mute != 1) {
			PlayMusic();
		}
	}

	public void PlayMusic() {
		nhacNen.Play();
	}

	public void StopMusic() {
		nhacNen.Stop();
	}

	void KhoaNut() {
		ButtonManager.disableButton = true;
		StartCoroutine(MoKhoaNut());
	}

	IEnumerator MoKhoaNut() {
		yield return new WaitForSeconds(1);
		ButtonManager.disableButton = false;
	}

	public void Xoc() {
		KhoaNut();
		int[] mat = { 0, 0, 0 };
		int khongCo = 0;
		if (luat != null) {
			if (choVong > 0) {
				choVong--;
			} else {
				mat = luat;
				khongCo = matKhongCo;
				soVong--;
				if (soVong <= 0) {
					ResetRule();
				}
			}
		}
		for (int i = 0; i < 3; i++) {
			xucXac[i] = mat[i];
			while (xucXac[i] == 0 || xucXac[i] == khongCo) {
				xucXac[i] = Random.Range(1, 7);
			}
			anhXucXac[i].gameObject.SetActive(false);
		}
		bat.SetActive(true);
		chuaxoc = false;
		f_bau = f_cua = f_tom = f_ca = f_ga = f_nai = true;
	}

	/// <summary>
	/// Shows the dice and settles: the stake is won once for each die showing the chosen symbol,
	/// and lost when none does; then the round starts over.
	/// </summary>
	public void Mo() {
		if (chuaxoc) {
			return;
		}
		KhoaNut();
		bat.SetActive(false);
		int soTrung = 0;
		for (int i = 0; i < 3; i++) {
			anhXucXac[i].sprite = Resources.Load<Sprite>("Sprites/" + tenMat[xucXac[i]]);
			anhXucXac[i].gameObject.SetActive(true);
			if (xucXac[i] == loaidangdanh) {
				soTrung++;
			}
		}
		if (soTrung > 0) {
			yourMoney += soTrung * tongtien;
		} else {
			yourMoney -= tongtien;
		}
		textTien.text = yourMoney + "k";
		tongtien = 0;
		theTien.SetActive(false);
		if (curCover != null) {
			Destroy(curCover);
		}
		curCover = null;
		curChoice = null;
		chuaxoc = true;
	}

	/// <summary>
	/// Shows the staked total on the card over the chosen symbol.
	/// </summary>
	public void AddMoneyCard() {
		theTien.transform.parent = curChoice.transform;
		theTien.GetComponent<Text>().text = tongtien + "k";
		theTien.SetActive(true);
	}

	public IEnumerator ShowMessageBanKhongDuTien() {
		thongBaoKhongDuTien.SetActive(true);
		yield return new WaitForSeconds(2);
		thongBaoKhongDuTien.SetActive(false);
	}

	public void PlayAnimShowBarTien() {
		if (!isShowBartien) {
			barTien.Play("show");
			isShowBartien = true;
		}
	}

	public void PlayAnimHideBarTien() {
		barTien.Play("hide");
		isShowBartien = false;
	}

	/// <summary>
	/// Sets the whole rule and leaves its timing.
	/// </summary>
	void DatLuat(int mat1, int mat2, int mat3, int khongCo) {
		luat = new int[] { mat1, mat2, mat3 };
		matKhongCo = khongCo;
	}

	public void HaiBau() { DatLuat(1, 1, 0, 0); }
	public void HaiCa() { DatLuat(2, 2, 0, 0); }
	public void HaiTom() { DatLuat(6, 6, 0, 0); }
	public void HaiNai1NgauNhien() { DatLuat(5, 5, 0, 0); }
	public void MotCua2NgauNhien() { DatLuat(3, 0, 0, 0); }
	public void Button1() { DatLuat(1, 0, 0, 0); }
	public void Button2() { DatLuat(2, 0, 0, 0); }
	public void Button3() { DatLuat(3, 0, 0, 0); }
	public void Button4() { DatLuat(4, 0, 0, 0); }
	public void Button5() { DatLuat(5, 0, 0, 0); }
	public void Button6() { DatLuat(6, 0, 0, 0); }
	public void CoBauVaTom() { DatLuat(1, 6, 0, 0); }
	public void CoGaVaCua() { DatLuat(4, 3, 0, 0); }
	public void CaGaNai() { DatLuat(2, 4, 5, 0); }
	public void CuaBauTom() { DatLuat(3, 1, 6, 0); }
	public void CoNaiKhongCoGa() { DatLuat(5, 0, 0, 4); }
	public void CoCaKhongCoCua() { DatLuat(2, 0, 0, 3); }
	public void CoTomKhongCoBau() { DatLuat(6, 0, 0, 1); }
	public void KoBau() { DatLuat(0, 0, 0, 1); }
	public void KoCua() { DatLuat(0, 0, 0, 3); }
	public void KoTom() { DatLuat(0, 0, 0, 6); }
	public void KoCa() { DatLuat(0, 0, 0, 2); }
	public void KoGa() { DatLuat(0, 0, 0, 4); }
	public void KoNai() { DatLuat(0, 0, 0, 5); }
	public void ApplyNut1() { HaiNai1NgauNhien(); }
	public void ApplyNut2() { MotCua2NgauNhien(); }
	public void ApplyNut3() { CaGaNai(); }
	public void ApplyNut4() { CuaBauTom(); }

	public void Next1Vong() { soVong = 1; }
	public void Next2Vong() { soVong = 2; }
	public void ApplyRule1() { choVong = 0; }
	public void ApplyRule2() { choVong = 1; }

	public void ResetRule() {
		luat = null;
		matKhongCo = 0;
		soVong = 1;
		choVong = 0;
	}

	public void CancelRule() {
		ResetRule();
	}
}
