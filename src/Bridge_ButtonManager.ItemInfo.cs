/*
 * Shows the item detail popup under "Root UI 99 ItemInfoUI" when an item slot is clicked, filling
 * its name label, description label and one icon from the item the click refers to. The data
 * source is chosen by CurrentUIName, by the first letter of TraySprite's name and the text after
 * its fourth character, and by whether the clicked object's parent name starts with 'C'; in most
 * other cases the parent name is parsed as a list index. Each handled case hides the three icon
 * slots, writes text for the active GameLanguage, then shows one icon. The ItemInfoIndex field
 * carries the name of the last per-item child shown across calls so the next click can hide it,
 * and the popup root is activated last.
 */
using UnityEngine;

public partial class Bridge_ButtonManager : MonoBehaviour
{
	/// <summary>
	/// Obj is the clicked widget, and only its parent's name is read. That name is either an
	/// integer index or, in the Soldier and Fleet screens, a marker whose leading 'C' selects the
	/// currently equipped slot instead of an inventory entry. Nothing is returned; the result is
	/// the state of the popup's children.
	/// </summary>
	void ItemInfoClick(GameObject Obj)
	{
		// The three screen names checked below are matched exactly. Any other CurrentUIName skips
		// every content update, so the popup opens showing whatever text and icon the previous
		// call left.
		if (CurrentUIName == "SpaceStation")
		{
			// The parent object's name must be a plain integer such as "3", or int.Parse throws
			// FormatException. The same value is used for the buy lists and, re-parsed as Num, for
			// the inventories.
			int Index = int.Parse (Obj.transform.parent.name);
			// The first four characters of the tray name are skipped and the rest compared, so any
			// name whose tail is "BuyTray" takes this branch whatever its prefix. A name shorter
			// than four characters makes Substring throw. The first character then picks unit
			// ('U') or ship ('S') goods.
			if ((TraySprite.name.Substring (4, TraySprite.name.Length - 4)) == "BuyTray")
			{
				// Unit equipment for sale comes from BridgeMng.CurrentUnitItemProductList at the
				// clicked index.
				if ((TraySprite.name [0]) == 'U')
				{
					SpaceStationItemProduct SISPEI = BridgeMng.CurrentUnitItemProductList [Index];
					// The fifth character of EquipIndex (position 4) is read as a single digit to
					// pick the icon style. If that character is '2', ItemType is 2 and the
					// per-item child path below is used; if it is '5', ItemType is 5 and the
					// shared ItemIcon sprite is used. A non-digit there makes int.Parse throw.
					// SISPEI is only used for this lookup, and later lines index the list again.
					int ItemType = int.Parse (SISPEI.Product.EquipIndex [4].ToString ());
					// Each handled path clears all icon slots before showing one, so one click
					// leaves at most one of them visible.
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					// Hides the child named after the previous ItemInfoIndex, which has to happen
					// before ItemInfoIndex is reassigned below; with the order swapped the old
					// child would stay visible. A child with that name must exist, because
					// FindChild returns null when nothing matches and the .gameObject access would
					// then fail.
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					
					// Language selection repeats in every branch: "Kor" uses the unsuffixed
					// fields, and "Eng", "Dch", "Rus" and "Ukr" use the fields with the matching
					// suffix. Any other value leaves both labels with their previous text.
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipName;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipName_Eng;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipName_Dch;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipName_Rus;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipName_Ukr;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipInfoDescription_Ukr;
					}
					
					// ItemType 0 to 2 use a dedicated child object named exactly like the
					// EquipIndex. Larger values reuse ItemIcon and swap its sprite name.
					if(ItemType <= 2)
					{
						// ItemInfoIndex is updated only on the dedicated-child path. After a
						// sprite-path click it still names the last dedicated child, which the
						// next call simply hides again.
						ItemInfoIndex = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipIndex;
						transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (true);
					}
					else
					{
						// On the sprite path the atlas sprite must be named exactly like the
						// EquipIndex string, since the value is copied straight into spriteName.
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").GetComponent<UISprite> ().spriteName = BridgeMng.CurrentUnitItemProductList[Index].Product.EquipIndex;
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (true);
					}
				}
				else if((TraySprite.name [0]) == 'S')
				{
					// Ship goods come from BridgeMng.CurrentShipItemProductList at the same index.
					// Ship items always use ShipItemIcon and never touch ItemInfoIndex, so the
					// value from an earlier unit click is kept and hidden again here.
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						// Ship item names pass through XmlSaveLoad.XmlScript.EnterString before
						// display. Descriptions and unit item names are shown as stored.
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemName);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemName_Eng);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemName_Dch);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemName_Rus);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemName_Ukr);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.ItemInfoDescription_Ukr;
					}
					// The sprite name is the ship product's Index. It is set before the icon is
					// activated, so the icon does not appear with the previous item's sprite.
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").GetComponent<UISprite> ().spriteName = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.Index;
					
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (true);
				}
			}
			else if ((TraySprite.name.Substring (4, TraySprite.name.Length - 4)) == "SellTray")
			{
				// Selling reads the player's own stock: unit items from
				// XmlSaveLoad.Game_Data.Inventory and ship items from ShipItemInventory, at the
				// index parsed from the parent name.
				if ((TraySprite.name [0]) == 'U')
				{
					int Num = int.Parse (Obj.transform.parent.name);
					// Subtracting one and testing for less than 2 accepts the same digits as the
					// ItemType <= 2 test in the buy branch. A fifth character of '2' gives 2 - 1 =
					// 1, which passes; '3' gives 2, which does not; '0' gives -1, which passes.
					if (int.Parse (XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex[4].ToString()) - 1 < 2) {
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
						transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
						// The previous dedicated child has to be hidden here, while ItemInfoIndex
						// still holds its name, because the next statement overwrites that field.
						transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
						
						// Stored so that the child named after this inventory entry's EquipIndex
						// is shown at the end of this block and hidden again on the next click.
						ItemInfoIndex = XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex;
						
						if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Eng;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Eng;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Dch;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Dch;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Rus;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Rus;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Ukr;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Ukr;
						}
						
						// Activated after the labels are filled. The target is the child just
						// recorded in ItemInfoIndex.
						transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (true);
					}
					else
					{
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
						transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
						transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
						// EquipIndex.ToString() is used as the sprite name, so the atlas must hold
						// a sprite with exactly that name.
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex.ToString();
						
						if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Eng;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Eng;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Dch;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Dch;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Rus;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Rus;
						} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
							transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Ukr;
							transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Ukr;
						}
						
						transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (true);
					}
				}
				else if ((TraySprite.name [0]) == 'S')
				{
					// Num repeats the parse done into Index at the top of this screen branch and
					// holds the same value.
					int Num = int.Parse (Obj.transform.parent.name);
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					
					// Index.ToString() names the ship item sprite, and the Fleet inventory case
					// below follows the same pattern.
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.ShipItemInventory [Num].Index.ToString();
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Eng);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Dch);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Rus);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Ukr);
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Ukr;
					}
					
					// ShipItemIcon is shown last, after its sprite and the labels are in place.
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (true);
				}
			}
		}
		else if (CurrentUIName == "Soldier")
		{
			// In the Soldier screen a parent name starting with 'C' marks the equipped slot. Any
			// other name must be a numeric inventory index and is parsed below. An empty parent
			// name makes the [0] access throw.
			if ((Obj.transform.parent.name [0]) != 'C')
			{
				int Num = int.Parse (Obj.transform.parent.name);
				// Same digit test as the sell branch: if the fifth character of EquipIndex minus
				// one is below 2 (digits 0 to 2), the dedicated-child path is taken.
				if (int.Parse (XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex [4].ToString ()) - 1 < 2) {
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					
					ItemInfoIndex = XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex;
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Eng;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Dch;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Rus;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Ukr;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Ukr;
					}

					// Shows the child for the inventory item just stored in ItemInfoIndex.
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (true);
				}
				else
				{
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					// The sprite name is taken straight from EquipIndex, so the atlas must contain
					// that name.
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.Inventory [Num].EquipIndex.ToString();
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Eng;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Dch;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Rus;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipName_Ukr;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.Inventory [Num].EquipInfoDescription_Ukr;
					}

					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (true);
				}
			}
			else
			{
				// For an equipped item, the slot comes from BridgeMng.CurrentSelectEquipSlotNum
				// and the unit from CurrentSlotNum. Both are set outside this method before the
				// click, and the parent name is not parsed here.
				int Num = BridgeMng.CurrentSelectEquipSlotNum;
				// Here the slot number, not the EquipIndex digit, picks the icon style. Slots 0
				// and 1 use the dedicated child named after the equipped EquipIndex, and slot 2 or
				// higher uses the ItemIcon sprite; for example, slot 1 shows the child and slot 3
				// shows the sprite.
				if (Num< 2) {
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					// Hidden while ItemInfoIndex still names the old child, because the field is
					// replaced by the equipped item's EquipIndex just below.
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					
					// The item is read from
					// XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[Num]. Both indexes
					// must be in range for that unit and its equipment list.
					ItemInfoIndex = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipIndex;
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Eng;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Dch;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Rus;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Ukr;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Ukr;
					}

					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (true);
				}
				else
				{
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
					transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
					// Same sprite-path rule as the inventory case: the equipped EquipIndex string
					// is used as the sprite name.
					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipIndex.ToString();
					
					if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Eng;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Eng;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Dch;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Dch;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Rus;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Rus;
					} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
						transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipName_Ukr;
						transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [CurrentSlotNum].UnitEquip [Num].EquipInfoDescription_Ukr;
					}

					transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (true);
				}
			}
		}
		else if (CurrentUIName == "Fleet")
		{
			// The Fleet screen only shows ship items, so both cases below use ShipItemIcon and
			// leave ItemInfoIndex unchanged. A leading 'C' again selects the equipped slot instead
			// of the inventory.
			if ((Obj.transform.parent.name [0]) != 'C')
			{
				// The parent name is parsed as an index into
				// XmlSaveLoad.Game_Data.ShipItemInventory.
				int Num = int.Parse (Obj.transform.parent.name);
				transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
				transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
				
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.ShipItemInventory [Num].Index.ToString();
				
				if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Eng);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Eng;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Dch);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Dch;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Rus);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Rus;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemName_Ukr);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipItemInventory [Num].ItemInfoDescription_Ukr;
				}
				
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (true);
			}
			else
			{
				// For an equipped ship item, the ship comes from CurrentSlotNum and the slot from
				// BridgeMng.CurrentSelectEquipSlotNum. The item is read from
				// ShipInfo[CurrentSlotNum].ShipEquip[Num].
				int Num = BridgeMng.CurrentSelectEquipSlotNum;
				transform.FindChild ("Root UI 99 ItemInfoUI/ItemIcon").gameObject.SetActive (false);
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (false);
				transform.FindChild ("Root UI 99 ItemInfoUI/" + ItemInfoIndex.ToString ()).gameObject.SetActive (false);
				
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].Index;
				
				if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemName);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemInfoDescription;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemName_Eng);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemInfoDescription_Eng;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemName_Dch);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemInfoDescription_Dch;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemName_Rus);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemInfoDescription_Rus;
				} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
					transform.FindChild ("Root UI 99 ItemInfoUI/DNameLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.EnterString(XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemName_Ukr);
					transform.FindChild ("Root UI 99 ItemInfoUI/DescriptionLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [CurrentSlotNum].ShipEquip [Num].ItemInfoDescription_Ukr;
				}
				
				// Shown only after the sprite and both labels are set.
				transform.FindChild ("Root UI 99 ItemInfoUI/ShipItemIcon").gameObject.SetActive (true);
			}
		}
		// The popup root is activated on every call, including when no screen or tray case
		// matched. In that case it reopens with the content left by the previous call.
		transform.FindChild ("Root UI 99 ItemInfoUI").gameObject.SetActive (true);
	}
}
