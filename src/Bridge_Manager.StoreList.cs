/*
 * Fills the store's horizontal scroll view with one card per item from one of four lists picked by
 * Check: 1 reads CurrentUnitItemProductList, 2 reads CurrentShipItemProductList, 3 reads
 * XmlSaveLoad.Game_Data.Inventory and 4 reads XmlSaveLoad.Game_Data.ShipItemInventory. Cards are
 * the children of "Scroll View" under ButtonMng.Store_UI. Existing children are reused by
 * position, and new ones are instantiated from the StoreItemSlot prefab only when the list is
 * longer, so the pool grows but never shrinks. Each card gets a localized name, up to five stars,
 * and either an equipment layout on the Icon sprite or a ship item layout on ShipItemIcon. Parts a
 * layout does not write keep what an earlier call put there, so the SetActive calls are what hide
 * stale rows. After filling, leftover cards are deactivated and the scroll view and scroll bar are
 * reset.
 */
using System;
using UnityEngine;

public partial class Bridge_Manager : MonoBehaviour
{
	/// <summary>
	/// Check picks the source list: 1 and 2 go through the first outer branch, 3 and 4 through the
	/// second. Any other value fills no card: zero or negatives enter the first branch and five or
	/// more enter the second, index stays 0, and the closing loop hides every existing card before
	/// the scroll reset.
	/// </summary>
	public void StoreList(int Check)
	{
		// The prefab is loaded on every call, but it is only used when a list needs more cards
		// than the scroll view already has as children.
		GameObject slotPrefab = Resources.Load("Prefab/Bridge/UIModel/StoreItemSlot") as GameObject;
		// Every direct child of this transform is treated as a card slot, and childCount counts
		// inactive children too. That is how hidden cards from a longer earlier list get picked up
		// again.
		Transform scrollView = ButtonMng.Store_UI.transform.FindChild("Scroll View");
		// Both outer branches end with the same hide-and-reset steps, so the split only groups the
		// store lists (1, 2) apart from the owned lists (3, 4).
		if (Check <= 2)
		{
			// index is declared outside the fill loop because the hide loop after it continues
			// from the first card the fill did not use.
			int index = 0;
			if (Check == 1)
			{
				index = 0;
				// If any card throws, for example from the int.Parse or an index lookup below, the
				// loop stops there: later cards keep their old content, trailing cards stay
				// visible and the scroll is not reset.
				while (index < this.CurrentUnitItemProductList.Count)
				{
					Transform slot;
					// Cards are matched to list entries purely by sibling position, so card k
					// always shows entry k. Renaming keeps each card's name equal to that
					// position.
					if (index < scrollView.childCount)
					{
						slot = scrollView.GetChild(index);
						slot.name = index.ToString();
					}
					else
					{
						// The clone is made at the origin and then moved under scrollView. Setting
						// Transform.parent keeps the world transform, so the scale and local
						// position have to be set again afterwards.
						slot = ((GameObject)UnityEngine.Object.Instantiate(slotPrefab, Vector3.zero, Quaternion.identity)).transform;
						slot.parent = scrollView;
						slot.localScale = Vector3.one;
						// Only new cards are placed: x = 380 * index + 322 at a fixed y of 225,
						// e.g. index 0 at 322 and index 3 at 1462. A reused card keeps the x it
						// got when it was created, and card k was created while index was k, so
						// the spacing holds.
						slot.localPosition = new Vector3(380 * index + 322, 225f, 0f);
						slot.name = index.ToString();
					}
					// Equip supplies everything on the card: icon, names, stars, stats and
					// description.
					Equip product = this.CurrentUnitItemProductList[index].Product;
					// The sprite is looked up in the atlas by the item's EquipIndex, so the atlas
					// needs a sprite with exactly that name.
					slot.FindChild("Icon").GetComponent<UISprite>().spriteName = product.EquipIndex;
					// Only the five language codes are handled. For any other GameLanguage value
					// the name label is not written, and a reused card keeps the name of whatever
					// it showed before.
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(product.EquipName);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(product.EquipName_Eng);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(product.EquipName_Dch);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(product.EquipName_Rus);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(product.EquipName_Ukr);
					}
					// The card has five star children, "01_Star" to "05_Star"; ToString("00") pads
					// i + 1 to two digits. The first min(Effect.Count, 5) stars are shown:
					// Effect.Count 3 lights 01 to 03 and hides 04 and 05, while 7 lights all five.
					for (int i = 0; i < 5; i++)
					{
						if (i < this.CurrentUnitItemProductList[index].Product.Effect.Count)
						{
							slot.FindChild((i + 1).ToString("00") + "_Star").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild((i + 1).ToString("00") + "_Star").gameObject.SetActive(false);
						}
					}
					// The item kind comes from the fifth character of EquipIndex minus one. The
					// index must therefore be at least five characters long with a digit in that
					// place, or int.Parse throws. Digits 0 to 2 give itemKind of -1 to 1 and the
					// weapon layout. Digits 3 and 4 give the single-option layout, and 5 gives the
					// three-option layout. Digits 6 to 9 match no branch, so the option rows, DPS
					// labels and description keep their previous content.
					int itemKind = int.Parse(this.CurrentUnitItemProductList[index].Product.EquipIndex[4].ToString()) - 1;
					// This branch takes itemKind -1, 0 and 1 (fifth digit 0, 1 or 2) and is the
					// only layout that uses all five option rows plus the DPS pair.
					if (itemKind < 2)
					{
						// Exactly these two item indices get the weapon rows without the DPS label
						// and value. Every other item in this branch shows both.
						if (product.EquipIndex != "1000209" && product.EquipIndex != "1000214")
						{
							slot.FindChild("DPS").GetComponent<UILabel>().text = "DPS";
							// DPS is EquipDamage divided by EquipBulletSpeed, rounded to an int by
							// Mathf.RoundToInt. For example, damage 30 and speed 3 show "10".
							slot.FindChild("DEffectValueLabel").GetComponent<UILabel>().text = Mathf.RoundToInt(product.EquipDamage / product.EquipBulletSpeed).ToString();
							slot.FindChild("DPS").gameObject.SetActive(true);
							slot.FindChild("DEffectValueLabel").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild("DPS").gameObject.SetActive(false);
							slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						}
						// The row captions come from ConvertString entries 5 to 9 here. Across all
						// layouts, entries 5 through 15 must exist.
						slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[5];
						// A slash in the FindChild name walks down the hierarchy, so this is the
						// Icon child inside 01_Option.
						slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_01_Damage";
						slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = product.EquipDamage.ToString();
						slot.FindChild("02_Option").GetComponent<UILabel>().text = this.ConvertString[6];
						slot.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
						slot.FindChild("02_Option/Value").GetComponent<UILabel>().text = product.EquipDistance.ToString();
						slot.FindChild("03_Option").GetComponent<UILabel>().text = this.ConvertString[7];
						slot.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_03_Ammo";
						// Shows current and maximum magazine as "current / max", e.g. 12 and 30
						// give "12 / 30".
						slot.FindChild("03_Option/Value").GetComponent<UILabel>().text = product.EquipMagazine + " / " + product.EquipMaxMagazine;
						slot.FindChild("04_Option").GetComponent<UILabel>().text = this.ConvertString[8];
						slot.FindChild("04_Option/Icon").GetComponent<UISprite>().spriteName = "88_04_RoF";
						// The "0.0" format always gives one decimal digit before the "s" suffix,
						// e.g. 2 becomes "2.0s" and 0.5 becomes "0.5s".
						slot.FindChild("04_Option/Value").GetComponent<UILabel>().text = product.EquipBulletSpeed.ToString("0.0") + "s";
						slot.FindChild("05_Option").GetComponent<UILabel>().text = this.ConvertString[9];
						slot.FindChild("05_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
						slot.FindChild("05_Option/Value").GetComponent<UILabel>().text = product.EquipCurrentAngle.ToString();
						// The description text comes from ButtonMng.ItemDescriptionConvert. The
						// ship branches call its ShipItemStatus overload instead.
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(product);
						// All five rows are switched on after their text is set, because an
						// earlier short layout on this card may have hidden rows 2 to 5.
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(true);
						slot.FindChild("03_Option").gameObject.SetActive(true);
						slot.FindChild("04_Option").gameObject.SetActive(true);
						slot.FindChild("05_Option").gameObject.SetActive(true);
					}
					else if (itemKind == 2 || itemKind == 3)
					{
						// Here itemKind 2 shows EquipBasicEffect[0] as "- N%" and itemKind 3 as "+ N%".
						// EquipBasicEffect needs at least one entry.
						if (itemKind == 2)
						{
							slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[9];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = "- " + product.EquipBasicEffect[0].Value + "%";
						}
						else
						{
							slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[10];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_10_Dodge";
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = "+ " + product.EquipBasicEffect[0].Value + "%";
						}
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(product);
						// This layout uses only row 1, so the DPS pair and rows 2 to 5 are hidden
						// in case a previous weapon card left them on.
						slot.FindChild("DPS").gameObject.SetActive(false);
						slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(false);
						slot.FindChild("03_Option").gameObject.SetActive(false);
						slot.FindChild("04_Option").gameObject.SetActive(false);
						slot.FindChild("05_Option").gameObject.SetActive(false);
					}
					else if (itemKind == 4)
					{
						// itemKind 4 uses three rows, with captions from ConvertString entries 11,
						// 14 and 15.
						slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[11];
						// These six item indices get ConvertString[12] and the "88_07_TargetRange"
						// icon in row 1. Every other itemKind 4 item gets ConvertString[13] and
						// "88_06_Target".
						if (product.EquipIndex == "1000508" || product.EquipIndex == "1000506" || product.EquipIndex == "1000505" || product.EquipIndex == "1000503" || product.EquipIndex == "1000501" || product.EquipIndex == "1000509")
						{
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = this.ConvertString[12];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_07_TargetRange";
						}
						else
						{
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = this.ConvertString[13];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_06_Target";
						}
						slot.FindChild("02_Option").GetComponent<UILabel>().text = this.ConvertString[14];
						slot.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
						slot.FindChild("02_Option/Value").GetComponent<UILabel>().text = product.EquipDistance.ToString();
						slot.FindChild("03_Option").GetComponent<UILabel>().text = this.ConvertString[15];
						slot.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_08_Count";
						// The third row shows EquipUseCount as a plain number with no sign or
						// unit.
						slot.FindChild("03_Option/Value").GetComponent<UILabel>().text = product.EquipUseCount.ToString();
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(product);
						slot.FindChild("DPS").gameObject.SetActive(false);
						slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(true);
						slot.FindChild("03_Option").gameObject.SetActive(true);
						slot.FindChild("04_Option").gameObject.SetActive(false);
						slot.FindChild("05_Option").gameObject.SetActive(false);
					}
					// Equipment cards show the Icon sprite and hide ShipItemIcon. The ship
					// branches do the reverse, so a reused card that switches list type also swaps
					// which icon is visible.
					slot.FindChild("Icon").gameObject.SetActive(true);
					slot.FindChild("ShipItemIcon").gameObject.SetActive(false);
					// For a reused card this is slot itself. Cards are filled in order, so
					// when a new one is created childCount equals index and the appended child also
					// lands at that index. Activation comes last so that a card hidden by an
					// earlier, shorter list is shown again.
					scrollView.GetChild(index).gameObject.SetActive(true);
					index++;
				}
			}
			else if (Check == 2)
			{
				// Ship products use the same pooling and placement rules as the unit product loop
				// above.
				index = 0;
				while (index < this.CurrentShipItemProductList.Count)
				{
					Transform slot;
					if (index < scrollView.childCount)
					{
						slot = scrollView.GetChild(index);
						slot.name = index.ToString();
					}
					else
					{
						slot = ((GameObject)UnityEngine.Object.Instantiate(slotPrefab, Vector3.zero, Quaternion.identity)).transform;
						slot.parent = scrollView;
						slot.localScale = Vector3.one;
						slot.localPosition = new Vector3(380 * index + 322, 225f, 0f);
						slot.name = index.ToString();
					}
					// ShipItemStatus holds the names, star count, the three effect slots and the
					// description source for this card.
					ShipItemStatus shipProduct = this.CurrentShipItemProductList[index].ShipProduct;
					// Ship items draw on the separate ShipItemIcon sprite, looked up in its atlas
					// by the item's Index string.
					slot.FindChild("ShipItemIcon").GetComponent<UISprite>().spriteName = shipProduct.Index;
					// As with equipment, an unhandled language leaves the name label as it was.
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipProduct.ItemName);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipProduct.ItemName_Eng);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipProduct.ItemName_Dch);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipProduct.ItemName_Rus);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipProduct.ItemName_Ukr);
					}
					// Ship item stars count OptionStackCount rather than a list size. Values above
					// 5 light all five stars, and zero or negative values light none.
					for (int j = 0; j < 5; j++)
					{
						if (j < shipProduct.OptionStackCount)
						{
							slot.FindChild((j + 1).ToString("00") + "_Star").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild((j + 1).ToString("00") + "_Star").gameObject.SetActive(false);
						}
					}
					// A ship item has three effect slots mapped to rows 01 to 03.
					// ItemEffectCondition, Value and the five ItemEffectDescription arrays each
					// need at least three entries.
					for (int j = 0; j < 3; j++)
					{
						// A condition of "0" marks an empty slot: its row is hidden, and its
						// label, value and icon are left untouched.
						if (shipProduct.ItemEffectCondition[j] != "0")
						{
							// Unlike equipment, the row caption is the item's own localized effect
							// description, not a ConvertString entry; an unhandled language leaves
							// the caption as before.
							if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
							{
								// string.Concat of "0", j + 1 and "_Option" builds "01_Option" to
								// "03_Option". This only works because j + 1 stays a single digit.
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipProduct.ItemEffectDescription[j];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipProduct.ItemEffectDescription_Eng[j];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipProduct.ItemEffectDescription_Dch[j];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipProduct.ItemEffectDescription_Rus[j];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipProduct.ItemEffectDescription_Ukr[j];
							}
							// The value text depends on the condition code. "118" gives "- N";
							// "117" and "121" give "- N%"; "111", "112" and "113" give "+ N%"; any
							// other code gives "+ N". For example, "121" with Value 5 shows "-
							// 5%", and "104" with Value 3 shows "+ 3".
							if (shipProduct.ItemEffectCondition[j] == "118")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "- " + shipProduct.Value[j];
							}
							else if (shipProduct.ItemEffectCondition[j] == "117" || shipProduct.ItemEffectCondition[j] == "121")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "- " + shipProduct.Value[j] + "%";
							}
							else if (shipProduct.ItemEffectCondition[j] == "111" || shipProduct.ItemEffectCondition[j] == "112" || shipProduct.ItemEffectCondition[j] == "113")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "+ " + shipProduct.Value[j] + "%";
							}
							else
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "+ " + shipProduct.Value[j];
							}
							// Codes "119" and "120" fall into the plain "+ N" case above, and this
							// step appends "%", so "120" with Value 15 becomes "+ 15", then "+
							// 15%". It must run after the assignment above, otherwise += would add
							// to the card's stale text.
							if (shipProduct.ItemEffectCondition[j] == "119" || shipProduct.ItemEffectCondition[j] == "120")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text += "%";
							}
							// The row icon is picked by condition code from "101" to "123". Any
							// other non-"0" code still shows the row, but with whatever icon
							// sprite the card had before.
							switch (shipProduct.ItemEffectCondition[j])
							{
							case "101":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_12_Hull";
								break;
							case "102":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_13_Spd";
								break;
							case "103":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_14_SpdAccel";
								break;
							case "104":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_15_RotSpd";
								break;
							case "105":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_16_RotSpdAccel";
								break;
							case "106":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_17_DebuffShot";
								break;
							case "107":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_18_CannonCount";
								break;
							case "108":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_19_LaserCount";
								break;
							case "109":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_20_Cannon_Distance";
								break;
							case "110":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_21_LaserDistance";
								break;
							case "111":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_22_CannonDMG";
								break;
							case "112":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_23_LaserDMG";
								break;
							case "113":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_24_MissileDMG";
								break;
							case "114":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_25_MissileTarget";
								break;
							case "115":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_31_MaxPower_Range";
								break;
							case "116":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_26_PowerRG";
								break;
							case "117":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_27_SkillUsePower";
								break;
							case "118":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_28_RepairCost";
								break;
							case "119":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_29_HullRepair";
								break;
							case "120":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_30_ShipSurvive";
								break;
							case "121":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_32_Broken_Resist";
								break;
							case "122":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_33_Broken_Recovery";
								break;
							case "123":
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									j + 1,
									"_Option/Icon"
								})).GetComponent<UISprite>().spriteName = "88_34_Shield_Effect";
								break;
							}
							// The row is switched on only after its caption, value and icon are
							// written.
							slot.FindChild(string.Concat(new object[]
							{
								"0",
								j + 1,
								"_Option"
							})).gameObject.SetActive(true);
						}
						else
						{
							// An empty slot hides only its own row. A slot after it can still be
							// shown, so visible rows are not necessarily packed from 01.
							slot.FindChild(string.Concat(new object[]
							{
								"0",
								j + 1,
								"_Option"
							})).gameObject.SetActive(false);
						}
					}
					// Ship cards hide the equipment Icon and show ShipItemIcon, the reverse of the
					// equipment branches.
					slot.FindChild("Icon").gameObject.SetActive(false);
					slot.FindChild("ShipItemIcon").gameObject.SetActive(true);
					// Ship items have no DPS display, so the pair is hidden in case the card
					// previously showed a weapon.
					slot.FindChild("DPS").gameObject.SetActive(false);
					slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
					// Only three effect slots exist, so rows 4 and 5 are always hidden on ship
					// cards.
					slot.FindChild("04_Option").gameObject.SetActive(false);
					slot.FindChild("05_Option").gameObject.SetActive(false);
					// This passes the ShipItemStatus overload of ItemDescriptionConvert; the
					// equipment cards pass an Equip.
					slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(shipProduct);
					scrollView.GetChild(index).gameObject.SetActive(true);
					index++;
				}
			}
			// After the fill, index equals the number of cards filled. Every card from there on is
			// deactivated, not destroyed, so it can be reused. For example, if an earlier call
			// filled 8 cards and this list has 5, cards 5 to 7 are hidden.
			while (index < scrollView.childCount)
			{
				scrollView.GetChild(index).gameObject.SetActive(false);
				index++;
			}
			// After the set of active cards has changed, UpdatePosition is called on the scroll
			// view. The scroll bar is then put back at value 0, which happens on every call
			// whatever the list.
			scrollView.GetComponent<UIScrollView>().UpdatePosition();
			ButtonMng.Store_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0f;
		}
		else if (Check >= 3)
		{
			// This branch mirrors the store branch card for card, but reads the owned lists in
			// XmlSaveLoad.Game_Data instead of the current product lists.
			int index = 0;
			if (Check == 3)
			{
				index = 0;
				// The loop runs once per Equip in Inventory, using the same reuse-or-instantiate
				// rule and the same x = 380 * index + 322 placement.
				while (index < XmlSaveLoad.Game_Data.Inventory.Count)
				{
					Transform slot;
					if (index < scrollView.childCount)
					{
						slot = scrollView.GetChild(index);
						slot.name = index.ToString();
					}
					else
					{
						slot = ((GameObject)UnityEngine.Object.Instantiate(slotPrefab, Vector3.zero, Quaternion.identity)).transform;
						slot.parent = scrollView;
						slot.localScale = Vector3.one;
						slot.localPosition = new Vector3(380 * index + 322, 225f, 0f);
						slot.name = index.ToString();
					}
					// Inventory entries are Equip objects read directly, not wrapped in a product,
					// so every field below comes straight from the owned item.
					Equip equip = XmlSaveLoad.Game_Data.Inventory[index];
					slot.FindChild("Icon").GetComponent<UISprite>().spriteName = equip.EquipIndex;
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(equip.EquipName);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(equip.EquipName_Eng);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(equip.EquipName_Dch);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(equip.EquipName_Rus);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(equip.EquipName_Ukr);
					}
					// As in the store branch, stars show min(equip.Effect.Count, 5).
					for (int k = 0; k < 5; k++)
					{
						if (k < equip.Effect.Count)
						{
							slot.FindChild((k + 1).ToString("00") + "_Star").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild((k + 1).ToString("00") + "_Star").gameObject.SetActive(false);
						}
					}
					// The same fifth-character rule as the store branch applies, here to owned
					// equipment. An inventory entry whose EquipIndex is shorter than five
					// characters or has a non-digit there throws, and the cards after it are not
					// filled.
					int itemKind = int.Parse(equip.EquipIndex[4].ToString()) - 1;
					// The same layouts as the store branch apply here: weapon rows for itemKind
					// below 2, one row for 2 and 3, three rows for 4, and no layout change for
					// higher kinds.
					if (itemKind < 2)
					{
						// The same two item indices as in the store branch hide the DPS label and
						// value.
						if (equip.EquipIndex != "1000209" && equip.EquipIndex != "1000214")
						{
							slot.FindChild("DPS").GetComponent<UILabel>().text = "DPS";
							slot.FindChild("DEffectValueLabel").GetComponent<UILabel>().text = Mathf.RoundToInt(equip.EquipDamage / equip.EquipBulletSpeed).ToString();
							slot.FindChild("DPS").gameObject.SetActive(true);
							slot.FindChild("DEffectValueLabel").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild("DPS").gameObject.SetActive(false);
							slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						}
						slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[5];
						slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_01_Damage";
						slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = equip.EquipDamage.ToString();
						slot.FindChild("02_Option").GetComponent<UILabel>().text = this.ConvertString[6];
						slot.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
						slot.FindChild("02_Option/Value").GetComponent<UILabel>().text = equip.EquipDistance.ToString();
						slot.FindChild("03_Option").GetComponent<UILabel>().text = this.ConvertString[7];
						slot.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_03_Ammo";
						slot.FindChild("03_Option/Value").GetComponent<UILabel>().text = equip.EquipMagazine + " / " + equip.EquipMaxMagazine;
						slot.FindChild("04_Option").GetComponent<UILabel>().text = this.ConvertString[8];
						slot.FindChild("04_Option/Icon").GetComponent<UISprite>().spriteName = "88_04_RoF";
						slot.FindChild("04_Option/Value").GetComponent<UILabel>().text = equip.EquipBulletSpeed.ToString("0.0") + "s";
						slot.FindChild("05_Option").GetComponent<UILabel>().text = this.ConvertString[9];
						slot.FindChild("05_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
						slot.FindChild("05_Option/Value").GetComponent<UILabel>().text = equip.EquipCurrentAngle.ToString();
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(equip);
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(true);
						slot.FindChild("03_Option").gameObject.SetActive(true);
						slot.FindChild("04_Option").gameObject.SetActive(true);
						slot.FindChild("05_Option").gameObject.SetActive(true);
					}
					else if (itemKind == 2 || itemKind == 3)
					{
						// As in the store branch, EquipBasicEffect needs at least one entry, and
						// itemKind 2 shows "- N%" while 3 shows "+ N%".
						if (itemKind == 2)
						{
							slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[9];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = "- " + equip.EquipBasicEffect[0].Value + "%";
						}
						else
						{
							slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[10];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_10_Dodge";
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = "+ " + equip.EquipBasicEffect[0].Value + "%";
						}
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(equip);
						slot.FindChild("DPS").gameObject.SetActive(false);
						slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(false);
						slot.FindChild("03_Option").gameObject.SetActive(false);
						slot.FindChild("04_Option").gameObject.SetActive(false);
						slot.FindChild("05_Option").gameObject.SetActive(false);
					}
					else if (itemKind == 4)
					{
						// The same six-index split between ConvertString[12] and ConvertString[13]
						// as in the store branch decides row 1.
						slot.FindChild("01_Option").GetComponent<UILabel>().text = this.ConvertString[11];
						if (equip.EquipIndex == "1000508" || equip.EquipIndex == "1000506" || equip.EquipIndex == "1000505" || equip.EquipIndex == "1000503" || equip.EquipIndex == "1000501" || equip.EquipIndex == "1000509")
						{
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = this.ConvertString[12];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_07_TargetRange";
						}
						else
						{
							slot.FindChild("01_Option/Value").GetComponent<UILabel>().text = this.ConvertString[13];
							slot.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_06_Target";
						}
						slot.FindChild("02_Option").GetComponent<UILabel>().text = this.ConvertString[14];
						slot.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
						slot.FindChild("02_Option/Value").GetComponent<UILabel>().text = equip.EquipDistance.ToString();
						slot.FindChild("03_Option").GetComponent<UILabel>().text = this.ConvertString[15];
						slot.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_08_Count";
						slot.FindChild("03_Option/Value").GetComponent<UILabel>().text = equip.EquipUseCount.ToString();
						slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(equip);
						slot.FindChild("DPS").gameObject.SetActive(false);
						slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
						slot.FindChild("01_Option").gameObject.SetActive(true);
						slot.FindChild("02_Option").gameObject.SetActive(true);
						slot.FindChild("03_Option").gameObject.SetActive(true);
						slot.FindChild("04_Option").gameObject.SetActive(false);
						slot.FindChild("05_Option").gameObject.SetActive(false);
					}
					// The Icon/ShipItemIcon swap and the final activation work as in the store
					// equipment branch.
					slot.FindChild("Icon").gameObject.SetActive(true);
					slot.FindChild("ShipItemIcon").gameObject.SetActive(false);
					scrollView.GetChild(index).gameObject.SetActive(true);
					index++;
				}
			}
			else if (Check == 4)
			{
				index = 0;
				// The loop runs once per owned ShipItemStatus in ShipItemInventory, with the same
				// pooling and placement as the other three lists.
				while (index < XmlSaveLoad.Game_Data.ShipItemInventory.Count)
				{
					Transform slot;
					if (index < scrollView.childCount)
					{
						slot = scrollView.GetChild(index);
						slot.name = index.ToString();
					}
					else
					{
						slot = ((GameObject)UnityEngine.Object.Instantiate(slotPrefab, Vector3.zero, Quaternion.identity)).transform;
						slot.parent = scrollView;
						slot.localScale = Vector3.one;
						slot.localPosition = new Vector3(380 * index + 322, 225f, 0f);
						slot.name = index.ToString();
					}
					// Owned ship items are read directly and shown with the same three-slot effect
					// layout as ship products.
					ShipItemStatus shipItemStatus = XmlSaveLoad.Game_Data.ShipItemInventory[index];
					slot.FindChild("ShipItemIcon").GetComponent<UISprite>().spriteName = shipItemStatus.Index;
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipItemStatus.ItemName);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipItemStatus.ItemName_Eng);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipItemStatus.ItemName_Dch);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipItemStatus.ItemName_Rus);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					{
						slot.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(shipItemStatus.ItemName_Ukr);
					}
					// As for ship products, the stars shown are OptionStackCount clamped to the
					// range 0 to 5.
					for (int l = 0; l < 5; l++)
					{
						if (l < shipItemStatus.OptionStackCount)
						{
							slot.FindChild((l + 1).ToString("00") + "_Star").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild((l + 1).ToString("00") + "_Star").gameObject.SetActive(false);
						}
					}
					// The three effect slots feed rows 01 to 03, and each parallel array needs at
					// least three entries.
					for (int l = 0; l < 3; l++)
					{
						// A condition of "0" hides the row and leaves its previous content in
						// place.
						if (shipItemStatus.ItemEffectCondition[l] != "0")
						{
							if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipItemStatus.ItemEffectDescription[l];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipItemStatus.ItemEffectDescription_Eng[l];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipItemStatus.ItemEffectDescription_Dch[l];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipItemStatus.ItemEffectDescription_Rus[l];
							}
							else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option"
								})).GetComponent<UILabel>().text = shipItemStatus.ItemEffectDescription_Ukr[l];
							}
							// The sign and percent rules are the same as for ship products: "118"
							// gives "- N", "117" and "121" give "- N%", "111" to "113" give "+
							// N%", and everything else gives "+ N".
							if (shipItemStatus.ItemEffectCondition[l] == "118")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "- " + shipItemStatus.Value[l];
							}
							else if (shipItemStatus.ItemEffectCondition[l] == "117" || shipItemStatus.ItemEffectCondition[l] == "121")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "- " + shipItemStatus.Value[l] + "%";
							}
							else if (shipItemStatus.ItemEffectCondition[l] == "111" || shipItemStatus.ItemEffectCondition[l] == "112" || shipItemStatus.ItemEffectCondition[l] == "113")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "+ " + shipItemStatus.Value[l] + "%";
							}
							else
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text = "+ " + shipItemStatus.Value[l];
							}
							// As above, "119" and "120" get "%" appended after the plain "+ N"
							// text, e.g. Value 10 ends as "+ 10%".
							if (shipItemStatus.ItemEffectCondition[l] == "119" || shipItemStatus.ItemEffectCondition[l] == "120")
							{
								slot.FindChild(string.Concat(new object[]
								{
									"0",
									l + 1,
									"_Option/Value"
								})).GetComponent<UILabel>().text += "%";
							}
							// "0" + (l + 1) builds the same "01" to "03" row names as the
							// string.Concat form in the ship product branch, and the code-to-icon
							// table is identical.
							switch (shipItemStatus.ItemEffectCondition[l])
							{
							case "101":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_12_Hull";
								break;
							case "102":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_13_Spd";
								break;
							case "103":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_14_SpdAccel";
								break;
							case "104":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_15_RotSpd";
								break;
							case "105":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_16_RotSpdAccel";
								break;
							case "106":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_17_DebuffShot";
								break;
							case "107":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_18_CannonCount";
								break;
							case "108":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_19_LaserCount";
								break;
							case "109":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_20_Cannon_Distance";
								break;
							case "110":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_21_LaserDistance";
								break;
							case "111":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_22_CannonDMG";
								break;
							case "112":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_23_LaserDMG";
								break;
							case "113":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_24_MissileDMG";
								break;
							case "114":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_25_MissileTarget";
								break;
							case "115":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_31_MaxPower_Range";
								break;
							case "116":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_26_PowerRG";
								break;
							case "117":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_27_SkillUsePower";
								break;
							case "118":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_28_RepairCost";
								break;
							case "119":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_29_HullRepair";
								break;
							case "120":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_30_ShipSurvive";
								break;
							case "121":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_32_Broken_Resist";
								break;
							case "122":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_33_Broken_Recovery";
								break;
							case "123":
								slot.FindChild("0" + (l + 1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_34_Shield_Effect";
								break;
							}
							// The row becomes visible only once its caption, value and icon are
							// set.
							slot.FindChild("0" + (l + 1) + "_Option").gameObject.SetActive(true);
						}
						else
						{
							slot.FindChild("0" + (l + 1) + "_Option").gameObject.SetActive(false);
						}
					}
					// Owned ship cards get the same visibility set as ship product cards: ship
					// icon on, equipment icon, DPS pair and rows 4 and 5 off.
					slot.FindChild("Icon").gameObject.SetActive(false);
					slot.FindChild("ShipItemIcon").gameObject.SetActive(true);
					slot.FindChild("DPS").gameObject.SetActive(false);
					slot.FindChild("DEffectValueLabel").gameObject.SetActive(false);
					slot.FindChild("04_Option").gameObject.SetActive(false);
					slot.FindChild("05_Option").gameObject.SetActive(false);
					// The description is written last, from the ShipItemStatus overload of
					// ItemDescriptionConvert.
					slot.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(shipItemStatus);
					scrollView.GetChild(index).gameObject.SetActive(true);
					index++;
				}
			}
			// This hides every card past the last one filled, exactly as the store branch does, so
			// a shorter owned list does not leave old cards showing.
			while (index < scrollView.childCount)
			{
				scrollView.GetChild(index).gameObject.SetActive(false);
				index++;
			}
			// The scroll view position is updated and the scroll bar is put back at 0, the same
			// reset as after the store lists.
			scrollView.GetComponent<UIScrollView>().UpdatePosition();
			ButtonMng.Store_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0f;
		}
	}
}
