/*
 * Handles the bridge screen's medical and training panels for the unit in the current slot. Cure
 * reads per-unit treatment cost factors from an XML resource and spends gold and particles to
 * clear one of three status values. The training screen lists the unit's skills as icons, and
 * clicking an icon fills the description, costs and confirm button. UnitTraningButton opens the
 * panel and TraningEnd closes it. CurrentSlotNum, CurrentBackUI and the shared save data in
 * XmlSaveLoad.Game_Data tie the methods together.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public partial class Bridge_ButtonManager : MonoBehaviour
{
    /// <summary>
    /// Clears one status of the current unit when a cure button is pressed. Obj is the pressed
    /// button, and its parent's name chooses which status is treated. The cost is a per-unit factor
    /// from the XML multiplied by the status value, paid in both gold and particles. When the cure
    /// cannot go ahead, the button turns gray, the empty sound plays, and the method returns before
    /// any refresh.
    /// </summary>
    void Cure(GameObject Obj)
    {
        // The resource is loaded and parsed again on every press, so edits to the XML apply
        // without keeping any cached state.
        TextAsset mytextAsset = Resources.Load("XML/Bridge/Bridge_Medical") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(mytextAsset.text);
        XmlNodeList node = doc.GetElementsByTagName("InfoMedical");

        foreach (XmlNode Element in node)
        {
            // Only InfoMedical entries whose UnitIndex text equals the current unit's UnitIndex
            // are used. If no entry matches, the press does nothing at all.
            if (Element["UnitIndex"].InnerText == XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex)
            {
                // The sixth character of the parent's name must be a digit, or int.Parse throws.
                // For example, a parent name whose character at index 5 is '2' selects the
                // fracture case.
                string T = Obj.transform.parent.name[5].ToString();
                int Num = int.Parse(T);

                // Any digit other than 1 to 3 matches no case, but UnitCureButton and the refresh
                // below still run.
                switch (Num)
                {
                    //심리 치료
                    case 1:
                        // A status of 0 means there is nothing to treat, so the press is refused
                        // rather than charging a cost of zero.
                        if (XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus == 0)
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }

                        // Gold is checked before particles, and both must be enough before either
                        // is deducted, so a failed press never charges only one resource. For
                        // example, a factor of 100 with PanicStatus 3 needs 300 gold.
                        if (int.Parse(Element["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus <= XmlSaveLoad.Game_Data.Gold)
                        {
                            if (int.Parse(Element["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus <= XmlSaveLoad.Game_Data.Particles)
                            {
                                NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                // The cost is recomputed from the XML text with the same formula
                                // used in the check above, so the amount deducted matches the
                                // amount checked.
                                XmlSaveLoad.Game_Data.Gold -= int.Parse(Element["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus;
                                XmlSaveLoad.Game_Data.Particles -= int.Parse(Element["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus;

                                // The entry is read, changed and then stored back into UnitInfo.
                                // When UnitInfomation is a struct, indexing the list yields a
                                // copy, and this write-back is what makes the cleared status take
                                // effect.
                                UnitInfomation AlterUnitInfo = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum];
                                AlterUnitInfo.PanicStatus = 0;
                                XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum] = AlterUnitInfo;
                            }
                            else
                            {
                                Obj.GetComponent<UISprite>().color = Color.gray;
                                NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                return;
                            }
                        }
                        else
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }
                        break;
                    //신체 치료
                    case 2:
                        // The fracture branch follows the same steps as the panic branch, using
                        // the 02 factors and FractureStatus.
                        if (XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus == 0)
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }

                        if (int.Parse(Element["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus <= XmlSaveLoad.Game_Data.Gold)
                        {
                            if (int.Parse(Element["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus <= XmlSaveLoad.Game_Data.Particles)
                            {
                                NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                XmlSaveLoad.Game_Data.Gold -= int.Parse(Element["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus;
                                XmlSaveLoad.Game_Data.Particles -= int.Parse(Element["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus;

                                UnitInfomation AlterUnitInfo = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum];
                                AlterUnitInfo.FractureStatus = 0;
                                XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum] = AlterUnitInfo;
                            }
                            else
                            {
                                Obj.GetComponent<UISprite>().color = Color.gray;
                                NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                return;
                            }
                        }
                        else
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }
                        break;
                    //출혈 치료
                    case 3:
                        // The bleed branch follows the same steps as the panic branch, using the
                        // 03 factors and BleedStatus.
                        if (XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus == 0)
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }

                        if (int.Parse(Element["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus <= XmlSaveLoad.Game_Data.Gold)
                        {
                            if (int.Parse(Element["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus <= XmlSaveLoad.Game_Data.Particles)
                            {
                                NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                XmlSaveLoad.Game_Data.Gold -= int.Parse(Element["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus;
                                XmlSaveLoad.Game_Data.Particles -= int.Parse(Element["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus;

                                UnitInfomation AlterUnitInfo = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum];
                                AlterUnitInfo.BleedStatus = 0;
                                XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum] = AlterUnitInfo;
                            }
                            else
                            {
                                Obj.GetComponent<UISprite>().color = Color.gray;
                                NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                return;
                            }
                        }
                        else
                        {
                            Obj.GetComponent<UISprite>().color = Color.gray;
                            NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);
                            return;
                        }
                        break;
                }
                // This runs only after a successful cure or an unmatched digit. It redraws the
                // cure panel and the gold and particle display with the new values.
                UnitCureButton();
                BridgeMng.GoldParticleRefresh();
            }
        }
    }


    /// <summary>
    /// Opens the training panel for the current unit and resets its detail area. The confirm button
    /// and the cost labels stay hidden or blank until TraningIconClick fills them for a chosen
    /// icon.
    /// </summary>
    void UnitTraningButton()
    {
        // Records which panel the back action should return to while training is open.
        CurrentBackUI = "UnitTraning";     //이전 UI를 설정
        List<ResearchInfo> UnitResearchList = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList;

        int i;
        Transform Icon;

        // There are exactly six icon slots. A unit with fewer skills has its extra slots hidden,
        // and skills past the sixth get no icon.
        for (i = 0; i < 6; i++)
        {
            // Slot names are two-digit and one-based, so i = 0 finds "01_ResearchIcon".
            // TraningIconClick relies on that prefix to find the skill again.
            Icon = UnitTraning_UI.transform.FindChild("TraningBG/" + (i + 1).ToString("00") + "_ResearchIcon");

            if (i < UnitResearchList.Count)
            {
                Icon.GetComponent<UISprite>().color = Color.white;

                // The research index doubles as the sprite name, so the atlas needs a sprite with
                // that exact name.
                Icon.FindChild("Icon").GetComponent<UISprite>().spriteName = UnitResearchList[i].ResearchIndex;

                // A completed skill is tinted GreenColor and an unfinished one gray.
                if (UnitResearchList[i].ResearchCompleteCheck)
                    Icon.FindChild("Icon").GetComponent<UISprite>().color = GreenColor;
                else
                    Icon.FindChild("Icon").GetComponent<UISprite>().color = Color.gray;

                Icon.gameObject.SetActive(true);
            }
            else
            {
                Icon.gameObject.SetActive(false);
            }
        }

        UILabel GoldLabel = UnitTraning_UI.transform.FindChild("TraningBG/ParticleFrame/DLabel").GetComponent<UILabel>();

        string EmptyString = string.Empty;
        UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = EmptyString;
        UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchDesLabel").GetComponent<UILabel>().text = EmptyString;
        UnitTraning_UI.transform.FindChild("TraningBG/WarpFrame/DLabel").GetComponent<UILabel>().text = EmptyString;
        UnitTraning_UI.transform.FindChild("TraningBG/GoldFrame/DLabel").GetComponent<UILabel>().text = EmptyString;
        GoldLabel.text = EmptyString;
        // The confirm button stays hidden until an icon is clicked, so it cannot act on a skill
        // that has not been chosen.
        UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").gameObject.SetActive(false);

        BridgeMng.GoldParticleRefresh();
        UnitTraning_UI.SetActive(true);

        //텍스트 언어에 따라 변경
        if (!BridgeMng.ConvertCheck_UnitTraning)
        {
            // The language text conversion runs only the first time the panel opens, tracked by
            // the flag on BridgeMng.
            XmlSaveLoad.XmlScript.TextUIConvert(UnitTraning_UI);
            BridgeMng.ConvertCheck_UnitTraning = true;
        }
    }

    /// <summary>
    /// Shows the details of the clicked skill icon and sets the confirm button's color and label to
    /// the state of that skill.
    /// </summary>
    void TraningIconClick(GameObject Obj)
    {
        List<ResearchInfo> UnitResearchList = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList;
        // The first two characters of the icon name give a one-based slot number. For example,
        // "03_ResearchIcon" gives 3 - 1 = 2, which indexes UnitSkillList. Only visible icons can
        // be clicked, so Num stays within the list.
        int Num = int.Parse(Obj.name.Substring(0, 2)) - 1;

        // The previously selected icon goes back to white before the new one is highlighted, so
        // only one icon shows as selected.
        if (CurrentResearchSlot != null)
            CurrentResearchSlot.color = Color.white;
        CurrentResearchSlot = Obj.GetComponent<UISprite>();
        CurrentResearchSlot.color = GreenColor;

        UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").gameObject.SetActive(true);

        // The checks run in priority order, and the first match decides the button: already
        // complete, then ResearchCheck set, then three or more researches already running, then
        // too little gold or particles, and otherwise green and ready. The button label comes from
        // ConvertString entries 0 to 4 in that same order.
        if (UnitResearchList[Num].ResearchCompleteCheck)
        {
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            // The TweenColor start color is set to the same color as the sprite, so the tween does
            // not bring back the previous color.
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[0];
        }
        else if (UnitResearchList[Num].ResearchCheck)
        {
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.red;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.red;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[1];
        }
        else if (XmlSaveLoad.Game_Data.CurrentResearchingList.Count >= 3)
        {
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[2];
        }
        else if (XmlSaveLoad.Game_Data.Gold < UnitResearchList[Num].RequireGold || XmlSaveLoad.Game_Data.Particles < UnitResearchList[Num].RequireParticle)
        {
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[3];
        }
        else
        {
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = GreenColor;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = GreenColor;
            UnitTraning_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[4];
        }

        //현재 언어에 따른 연구명 변경
        if(XmlSaveLoad.Status_Data.GameLanguage == "Kor") 
            UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = UnitResearchList[Num].ResearchName;
        else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
            UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = UnitResearchList[Num].ResearchName_Eng;
        else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
            UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = UnitResearchList[Num].ResearchName_Dch;
        else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
            UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = UnitResearchList[Num].ResearchName_Rus;
        else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
            UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = UnitResearchList[Num].ResearchName_Ukr;
       
        //현재 언어에 따른 연구 설명 변경
        UnitTraning_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchDesLabel").GetComponent<UILabel>().text = ResearchDescriptionConvert(UnitResearchList[Num]);
        // The format "n0" prints a whole number with group separators for the current culture, for
        // example 12500 as "12,500".
        UnitTraning_UI.transform.FindChild("TraningBG/ParticleFrame/DLabel").GetComponent<UILabel>().text = UnitResearchList[Num].RequireParticle.ToString("n0");
        UnitTraning_UI.transform.FindChild("TraningBG/GoldFrame/DLabel").GetComponent<UILabel>().text = UnitResearchList[Num].RequireGold.ToString("n0");
        // The warp count is shown here but is not part of the affordability check above.
        UnitTraning_UI.transform.FindChild("TraningBG/WarpFrame/DLabel").GetComponent<UILabel>().text = UnitResearchList[Num].RequireWarpCount.ToString("n0");
    }

    /// <summary>
    /// Closes the training panel, sets the back target to the unit info view, and redraws that view
    /// for the same slot.
    /// </summary>
    void TraningEnd()
    {
        CurrentBackUI = "UnitInfo";
        BridgeMng.UnitInfomationSetting(CurrentSlotNum);
        UnitTraning_UI.SetActive(false);
    }
}
