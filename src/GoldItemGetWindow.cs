/*
 * Offers three different items from a gold treasure box of level 1 or 2 and grants the one the
 * player picks. setStart draws candidate floors at random offsets and turns each into an item
 * through `kakeraParaMana`. It filters candidates by the item table fields `BoxGold1` and
 * `BoxGold2_Min`, skips duplicates, and fills any remaining slots from `getItemRankID`. For level
 * 2, the IDs and their counts are saved in `DataVIroIranai.Inst.tempBoxGoldLV2Hozon`, so reopening
 * the box shows the same offer until buttonOn clears it. buttonOn reads `item1`–`item3` and
 * `itemTimes`, so it only works after setStart.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static TextMeshProUGUI_Extends;



public class GoldItemGetWindow : MonoBehaviour
{
#pragma warning disable 0649
	public KakeraParameMane kakeraParaMana;
	public WindowUIMana windowUIMana;
	public SkillTounokakeraGraMan skillTounokakeraGraMane;
	#region シール用 
	public Image windowImage;
	public Sprite windowSpriteLV1;
	public Sprite windowSpriteLV2;
	public TextMeshProUGUI ico1Num;
	public TextMeshProUGUI ico2Num;
	public TextMeshProUGUI ico3Num;
	public Image ico1;
	public Image ico2;
	public Image ico3;
	#endregion
	/// <summary>
	/// Set by setStart and read by buttonOn to choose the grant path. Values other than 1 or 2 hide
	/// the window.
	/// </summary>
	int BoxLV;

	public ItemParame item1;
	public ItemParame item2;
	public ItemParame item3;

	public Text titleText;

	/// <summary>
	/// Per-slot counts for level 2; index i belongs to `item1`, `item2` and `item3` in order.
	/// </summary>
	int[] itemTimes = new int[3];
#pragma warning restore 0649


	void Start() {
		titleText.text = L.g("獲得するアイテムを選択し");
	}

	public void setStart(int floor, int BoxLV) {
		this.BoxLV = BoxLV;
		// The window is only shown for levels 1 and 2, but the rest of setStart still runs.
		if(BoxLV == 1 || BoxLV == 2) {
			this.gameObject.SetActive(true);
		} else {
			this.gameObject.SetActive(false);
		}

		// -1 marks an empty slot. SetItemID fills slots front to back, so `itemID[2] != -1` means
		// all three are filled.
		int[] itemID = new int[3];
		for(int i = 0; i < itemID.Length; i++) {
			itemID[i] = -1;
		}

		if(BoxLV == 1) {
			windowImage.sprite = windowSpriteLV1;
			ico1.rectTransform.setLocalX(0);
			ico2.rectTransform.setLocalX(0);
			ico3.rectTransform.setLocalX(0);
		} else if(BoxLV == 2) {
			windowImage.sprite = windowSpriteLV2;
			ico1.rectTransform.setLocalX(-5);
			ico2.rectTransform.setLocalX(-5);
			ico3.rectTransform.setLocalX(-5);
		}

		{
			if(BoxLV == 1) {
				// 11F宝などの少し簡単な宝はここで取る   // ※すでにランダム、簡単な宝の続けて開けた場合も、取得できるように修正
				for(int i = 0; i < 20; i++) {
					// The offset grows with each try. For i=0 it is 0 + Range(0,10), i.e. 0..9,
					// which rounds to 0. For i=4 it is 12 + Range(0,30), i.e. 12..41, which rounds
					// to 10..40. Later tries reach further floors.
					int sa = (i * 3 + UnityEngine.Random.Range(0, 10 + i * 5));
					sa = sa - (sa % 10);   //   0〜9の間を切り捨て
					ItemParame ip = GetItemParameAndCheckOKItem_BoxLV1(floor + sa);
					if(ip == null) {
						continue;
					}

					// 20180120 追加 同じ  ID出ない 確認
					if(IsEqualItemID(ref itemID, ip.itemID)) {
						continue;
					}

					SetItemID(ref itemID, ip.itemID);

					if(itemID[2] != -1) {
						break;
					}
				}
				// 3つ埋まらないときはステータス上昇アイテムも許可して取り直す
				if(itemID[2] == -1) {
					for(int i = 0; i < 30; i++) {
						int sa = (i * 3 + UnityEngine.Random.Range(0, 10 + i * 5));
						sa = sa - (sa % 10);   //   0〜9の間を切り捨て
						ItemParame ip = GetItemParameAndCheckOKItem_BoxLV1(floor + sa, true);
						if(ip == null) {
							continue;
						}

						// 20180120 追加 同じ  ID出ない 確認
						if(IsEqualItemID(ref itemID, ip.itemID)) {
							continue;
						}

						SetItemID(ref itemID, ip.itemID);

						if(itemID[2] != -1) {
							break;
						}
					}
				}
			} else if(BoxLV == 2) {

				// 20180122 追加 前回のアイテムを持ち越す処理 ------------------------------------------

				int[] tempBoxGoldLV2Hozon = DataVIroIranai.Inst.tempBoxGoldLV2Hozon;
				// If any saved item would reach its max level with one more level, the whole saved
				// offer is replaced by an empty array and a fresh offer is drawn.
				if(tempBoxGoldLV2Hozon != null && tempBoxGoldLV2Hozon.Length >= 1) {
					bool maxCheck = false;
					for(int i = 0; i < itemID.Length; i++) {
						if(tempBoxGoldLV2Hozon[i * 2] >= 1) {
							int gID = tempBoxGoldLV2Hozon[i * 2];
							if(Tool_ItemMaxCheck(gID, 1)) {
								maxCheck = true;
								break;
							}
						}
					}
					if(maxCheck) {
						DataVIroIranai.Inst.tempBoxGoldLV2Hozon = new int[] { };
						tempBoxGoldLV2Hozon = DataVIroIranai.Inst.tempBoxGoldLV2Hozon;
					}
				}

				if(tempBoxGoldLV2Hozon != null && tempBoxGoldLV2Hozon.Length >= 1) {
					for(int i = 0; i < itemID.Length; i++) {
						// Carried IDs go back into their own slots. Slots whose saved ID is below
						// 1 stay -1 for the loop. If all three are carried, the loop stops at its
						// first accepted candidate, which SetItemID ignores because no slot is
						// empty.
						if(tempBoxGoldLV2Hozon[i * 2] >= 1) {
							// 持ち越した
							itemID[i] = tempBoxGoldLV2Hozon[i * 2];
						}
					}
				}
				// 20180122 追加 前回のアイテムを持ち越す処理 ------------------------------------------

				int kakuritu = 0;
				bool isHaveStatusUPItem = false; // 最初は、ステータス上昇アイテムはもたない
				// `kakuritu` counts tries. The offset input is capped at 20: sa=20 gives 60 +
				// Range(0,110), i.e. 60..169, rounded to 60..160. The try count, which is already
				// 1 on the first call, also relaxes the filters at 30, 200 and 400. The loop ends
				// at 1000.
				while(true) {
					int sa = kakuritu;
					if(kakuritu > 20) {
						sa = 20;
					}
					kakuritu++;
					if(kakuritu >= 1000) {            // 万が一無限ループしたときの保険 20180120
						break;
					}
					sa = sa * 3 + UnityEngine.Random.Range(0, 10 + sa * 5);
					sa = sa - (sa % 10);   //   0〜9の間を切り捨て
					ItemParame ip = GetItemParameAndCheckOKItem_BoxLV2(floor + sa, kakuritu, isHaveStatusUPItem);
					if(ip == null) {
						continue;
					}


					// 20180120 追加 同じ  ID出ない 確認
					if(IsEqualItemID(ref itemID, ip.itemID)) {
						continue;
					}

					SetItemID(ref itemID, ip.itemID);
					// 20180120 金宝アイテム 1回のみ以降なし 処理
					if(SutetaUPItem(ip.itemID)) {
						isHaveStatusUPItem = true;
					}
					// 20180122 全部入れた場合Break;
					if(itemID[2] != -1) {
						break;
					}
				}
			}
			// 最後に3つ埋まってないときは、強制放り込み処理
			if(itemID[2] == -1) {
				// The fallback walks `getItemRankID` in order. It passes lv 0 with stat-up items
				// allowed, so the `BoxGold1 == 3` level cap cannot reject for any non-negative
				// cap.
				int[] idList = kakeraParaMana.getItemRankID();
				int countItemNum = idList.Length;
				for(int i = 0; i < countItemNum; i++) {
					int kID = idList[i];
					if(IsEqualItemID(ref itemID, kID)) {
						continue;
					}

					if(IsOKItem_BoxLV1(true, kID, 0)) {
						SetItemID(ref itemID, kID);
					}
					// 全部はまったら break;
					if(itemID[2] != -1) {
						break;
					}
				}
			}

		}

		// 取ったアイテムから出現回数取得 まで --------------------------------------------

		if(BoxLV == 2) {
			for(int i = 0; i < itemTimes.Length; i++) {
				itemTimes[i] = 0;
			}
			// 持ち越しアイテムの出た回数　持ち越し 処理
			int[] tempBoxGoldLV2Hozon = DataVIroIranai.Inst.tempBoxGoldLV2Hozon;
			if(tempBoxGoldLV2Hozon != null && tempBoxGoldLV2Hozon.Length >= 1) {
				for(int i = 0; i < itemTimes.Length; i++) {
					if(tempBoxGoldLV2Hozon[i * 2 + 1] >= 1) {
						itemTimes[i] = tempBoxGoldLV2Hozon[i * 2 + 1];
					}
				}
			}
			for(int i = 0; i < itemTimes.Length; i++) {
				if(itemTimes[i] == 0) {
					itemTimes[i] = GetItemTimes(itemID[i]);
				}
			}

			// 持ち越し処理  ------------------
			tempBoxGoldLV2Hozon = new int[] { itemID[0], itemTimes[0], itemID[1], itemTimes[1], itemID[2], itemTimes[2] };
			DataVIroIranai.Inst.tempBoxGoldLV2Hozon = tempBoxGoldLV2Hozon;
			DataVIroIranai.Inst.SAVE();
			// 持ち越し処理 -------------------
		}
		// 取ったアイテムから出現回数取得 まで --------------------------------------------

		if(BoxLV == 1) {
			ico1Num.text = "";
			ico2Num.text = "";
			ico3Num.text = "";
		} else if(BoxLV == 2) {
			// Level 2 shows counts such as "x3". Level 1 leaves them blank, because buttonOn
			// grants level-1 items with a count of 0.
			ico1Num.text = "x" + itemTimes[0];
			ico2Num.text = "x" + itemTimes[1];
			ico3Num.text = "x" + itemTimes[2];
		}
		item1 = kakeraParaMana.GetDataFromIID(itemID[0]);
		item2 = kakeraParaMana.GetDataFromIID(itemID[1]);
		item3 = kakeraParaMana.GetDataFromIID(itemID[2]);
		ico1.sprite = skillTounokakeraGraMane.item[itemID[0]];
		ico2.sprite = skillTounokakeraGraMane.item[itemID[1]];
		ico3.sprite = skillTounokakeraGraMane.item[itemID[2]];
	}




	/// <summary>
	/// Returns true when `id` already sits in any slot.
	/// </summary>
	bool IsEqualItemID(ref int[] itemID, int id) {
		for(int i = 0; i < itemID.Length; i++) {
			if(itemID[i] == id) {
				return true;
			}

		}
		return false;
	}

	/// <summary>
	/// Writes into the first slot that holds -1. A full array is left unchanged.
	/// </summary>
	void SetItemID(ref int[] itemID, int id) {
		for(int i = 0; i < itemID.Length; i++) {
			if(itemID[i] == -1) {
				itemID[i] = id;
				break;
			}
		}
	}



	/// <summary>
	/// インスタンスを作らないでフィールドを見るのだめ
	/// </summary>
	/// <param name="floor"></param>
	/// <returns></returns>
	ItemParame GetItemParameAndCheckOKItem_BoxLV1(int floor, bool isStatusUPItem = false) {
		// Applies to floors 199, 299 and so on from 130 up. Half the time the floor drops by 10,
		// e.g. 199 becomes 189.
		if(floor >= 130 && ((floor + 1) % 100) == 0) {
			if(0.5f > UnityEngine.Random.Range(0.0f, 1.0f)) {
				floor -= 10;
			}
		}

		ItemParame gp = kakeraParaMana.LVUPITEM_GetItemFromFloorLevel(floor);
		// `gp.lv` feeds the `BoxGold1 == 3` level cap.
		if(!IsOKItem_BoxLV1(isStatusUPItem, gp.itemID, gp.lv)) {
			return null;
		}

		return gp;
	}

	/// <summary>
	/// `BoxGold1` rules: 4 is always rejected; 3 passes only up to `BoxGold1_GetLV`, where 0 means
	/// no cap; 2 (stat-up) passes only when the flag is true; every other value passes.
	/// </summary>
	bool IsOKItem_BoxLV1(bool isStatusUPItem, int id, int lv) {
		ItemData_DO iDO = kakeraParaMana.itemDataMana.GetItemData_DO(id);

		if(iDO.BoxGold1 == 4) {
			return false;
		} else if(iDO.BoxGold1 == 3) {
			if(iDO.BoxGold1_GetLV != 0 && lv > iDO.BoxGold1_GetLV) {
				return false;
			}
		} else if(!isStatusUPItem && iDO.BoxGold1 == 2) {
			return false;
		}

		return true;
	}

	ItemParame GetItemParameAndCheckOKItem_BoxLV2(int floor, int sikouTimes, bool isHaveStatusUPItem) {
		// Stat-up items are allowed until the offer holds one. After 200 tries they are allowed
		// again regardless.
		bool isStatus = true; // ステータスアップアイテムをもっていない確率判定
		if(isHaveStatusUPItem)	// 持っている
		{
			isStatus = false;
		}
		if(sikouTimes > 200) {
			isStatus = true;	// 強制的にもつ
		}

		ItemParame gp = GetItemParameAndCheckOKItem_BoxLV1(floor, isStatus);
		if(gp == null) {
			return null;
		}
		// During the first 30 tries, candidates with lv 0 are rejected.
		if(sikouTimes <= 30 && gp.lv == 0) {    // 30ループまでは　level 1以上を取らせる（大ステータス変化アイテムは除く）   20180122
			return null;
		}

		// Below 400 tries the item must have `BoxGold2_Min >= 0`. From 400 on, this check is
		// dropped.
		if(sikouTimes < 400 && !IsOKItem_BoxLV2(gp.itemID))   // 400ループ過ぎたら。。。 20180120
		{
			return null;
		}

		return gp;
	}

	bool SutetaUPItem(int id) {
		ItemData_DO iDO = kakeraParaMana.itemDataMana.GetItemData_DO(id);
		if(iDO.BoxGold1 == 2) {
			return true;
		}
		return false;
	}

	bool IsOKItem_BoxLV2(int id) {
		ItemData_DO iDO = kakeraParaMana.itemDataMana.GetItemData_DO(id);
		if(iDO.BoxGold2_Min < 0) {
			return false;
		}
		return true;
	}

	// 20180127===================== 4段階品質でBoxLV2の上昇値変わるので下記処理追加
	int GetItemTimes(int id) {
		ItemData_DO iDO = kakeraParaMana.itemDataMana.GetItemData_DO(id);
		if(iDO.BoxGold2_Min < 0) {
			return 1;
		}
		int ret = UnityEngine.Random.Range(iDO.BoxGold2_Min, iDO.BoxGold2_Max);
		if(ret < 1) {
			ret = 1;
		}

		// 20180127 追加　最大lvに到達するアイテムは表示しないように
		if(Tool_ItemMaxCheck(id, ret)) {
			ret = 1;
		}
		return ret;
	}


	/// <summary>
	/// True when the item has a nonzero max and its current level is at least max minus `marginLV`.
	/// Example: max 10, margin 3, current level 7 gives true.
	/// </summary>
	bool Tool_ItemMaxCheck(int itemID, int marginLV) {
		// 20180127 追加　最大lvに到達するアイテムは表示しないように
		int maxLV = kakeraParaMana.itemDataMana.GetItemData_DO(itemID).max;
		if(maxLV != 0) { // 最大lvが設定されている物は処理
			maxLV -= marginLV;
			if(ItemFuncExtends.inst.getItemLV(itemID) >= maxLV) {
				return true;
			}
		}
		return false;
	}

	// ----------------


	public void buttonOn(int num) {
		if(BoxLV == 1) {
			if(num == 0) {
				// Level 1 grants with a count of 0. It then advances `notUserGetGoldItemBestFloor`
				// via `enemyFloorMana` and saves `DataVIro81`.
				windowUIMana.mainParaMana.getGoldItem(item1.itemID, 0);
			} else if(num == 1) {
				windowUIMana.mainParaMana.getGoldItem(item2.itemID, 0);
			} else if(num == 2) {
				windowUIMana.mainParaMana.getGoldItem(item3.itemID, 0);
			}
			// A `num` outside 0..2 grants nothing, but the items are still cleared and the window
			// still closes.
			item3 = item1 = item2 = null;
			int floor = windowUIMana.mainParaMana.mainC.enemyFloorMana.getEnemyDropGoldItemNextFloor(DataVIro81Wrapper.notUserGetGoldItemBestFloor);
			DataVIro81Wrapper.notUserGetGoldItemBestFloor = floor;
			DataVIro81.inst.SAVE();

		} else if(BoxLV == 2) {
			if(num == 0) {
				// Level 2 grants the picked slot's count and then empties the saved offer, so the
				// next level-2 box draws a new one.
				windowUIMana.mainParaMana.getGoldItem(item1.itemID, itemTimes[0]);
			} else if(num == 1) {
				windowUIMana.mainParaMana.getGoldItem(item2.itemID, itemTimes[1]);
			} else if(num == 2) {
				windowUIMana.mainParaMana.getGoldItem(item3.itemID, itemTimes[2]);
			}

			item1 = item2 = item3 = null;
			// 持ち越し処理  ------------------
			DataVIroIranai.Inst.tempBoxGoldLV2Hozon = new int[] { };
			DataVIroIranai.Inst.SAVE();
			// 持ち越し処理 -------------------
		}

		this.gameObject.SetActive(false);
		windowUIMana.goldTakarabakoWindowClose(BoxLV);  // 20180212 レア宝箱座標修正 ウィンドウが開いてるかで処理判定
	}




}
