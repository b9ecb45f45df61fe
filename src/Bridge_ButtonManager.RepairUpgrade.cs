/*
 * Runs the repair, research-upgrade and unit-cure panels of the bridge screen, reading and
 * changing the shared save data in XmlSaveLoad.Game_Data for the ship or unit at CurrentSlotNum.
 * Repair looks up per-ship cost factors in the Bridge_Medical XML table, charges gold and
 * particles as factor times the damage status of one part, zeroes that status, then redraws the
 * repair panel and the resource display. ShipUpgradeButton fills the seven research slots and
 * clears the detail area, and UpgradeIconClick then fills that area for one clicked slot and
 * colours the confirm button by the research state. UnitCureButton fills three cure slots with
 * costs and status bars from the same XML table. UpgradeEnd and CureEnd hide their panels and go
 * back to the info screens, and each opener sets CurrentBackUI so the back action knows where it
 * is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Xml;

public partial class Bridge_ButtonManager : MonoBehaviour {

    /// <summary>
    /// Which part gets repaired comes from the sixth character of the clicked button's parent name,
    /// read as a digit: 1 is the engine, 2 the generator and 3 the crack status, and each uses the
    /// matching numbered factor columns. For a parent named "Slot_2" the character at index 5 is
    /// '2'. With a BreakGoldFactor02 of 10 and a GeneratorStatus of 3, that gives a charge of 30
    /// gold.
    /// </summary>
    void Repair(GameObject Obj)
    {
        // The XML asset is loaded and parsed again on every click, and nothing is cached between
        // calls.
        TextAsset Bridge_Information = Resources.Load("XML/Bridge/Bridge_Medical") as TextAsset;
        XmlDocument Bridge_Info_XML = new XmlDocument();
        Bridge_Info_XML.LoadXml(Bridge_Information.text);

        XmlNodeList UpgradeInformation = Bridge_Info_XML.GetElementsByTagName("InfoMedical");

        foreach (XmlNode node in UpgradeInformation)
        {
            // Only nodes whose UnitIndex equals the current ship's ShipIndex are used. If none
            // matches, nothing is charged and the panel is not redrawn.
            if (node["UnitIndex"].InnerText == XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipIndex)
            {
                // int.Parse throws if this character is not a digit. A digit outside 1–3 matches
                // no case, so nothing is charged, but the panel redraw and resource refresh after
                // the switch still run.
                char cData = Obj.transform.parent.name[5];
                int value = int.Parse(cData.ToString());

                switch (value)
                {
                    case 1:
                        Scene scene = SceneManager.GetActiveScene();
                        // In the tutorial scene the engine repair is charged without checking the
                        // balance, so gold or particles can drop below zero. The generator and
                        // crack cases have no such branch.
                        if (scene.name == "04_Bridge Tutorial"){
                            //튜토리얼일때 골드 파티클 감소 있으면 정상
                            NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);

                            XmlSaveLoad.Game_Data.Gold -= int.Parse(node["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;
                            XmlSaveLoad.Game_Data.Particles -= int.Parse(node["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;

                            // The entry is read into a local, changed, and assigned back, so the
                            // zeroed status is stored whether ShipInfo holds copies or references.
                            ShipInfomation CShip = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum];
                            CShip.EngineStatus = 0;
                            XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum] = CShip;
                        }
                        else{
                            // Gold is checked before particles, and both must cover the cost
                            // before anything is deducted. That way a failed purchase never
                            // charges only one of the two resources.
                            if (XmlSaveLoad.Game_Data.Gold >= int.Parse(node["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus)
                            {
                                if (XmlSaveLoad.Game_Data.Particles >= int.Parse(node["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus)
                                {
                                    NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);

                                    XmlSaveLoad.Game_Data.Gold -= int.Parse(node["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;
                                    XmlSaveLoad.Game_Data.Particles -= int.Parse(node["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;

                                    ShipInfomation CShip = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum];
                                    CShip.EngineStatus = 0;
                                    XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum] = CShip;
                                }
                                else
                                {
                                    // On failure the clicked button turns gray and the
                                    // empty-resources sound plays. The return skips
                                    // ShipRepairButton and GoldParticleRefresh, so the rest of the
                                    // panel keeps its old values.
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
                        }
                        break;
                    case 2:
                        // Same flow as the engine case outside the tutorial, using the 02 factors
                        // and GeneratorStatus, with no tutorial bypass.
                        if (XmlSaveLoad.Game_Data.Gold >= int.Parse(node["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus)
                        {
                            if (XmlSaveLoad.Game_Data.Particles >= int.Parse(node["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus)
                            {
                                NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                XmlSaveLoad.Game_Data.Gold -= int.Parse(node["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus;
                                XmlSaveLoad.Game_Data.Particles -= int.Parse(node["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus;

                                ShipInfomation CShip = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum];
                                CShip.GeneratorStatus = 0;
                                XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum] = CShip;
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
                    case 3:
                        // Same flow again with the 03 factors and CrackStatus.
                        if (XmlSaveLoad.Game_Data.Gold >= int.Parse(node["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus)
                        {
                            if (XmlSaveLoad.Game_Data.Particles >= int.Parse(node["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus)
                            {
                                NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);
                                XmlSaveLoad.Game_Data.Gold -= int.Parse(node["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus;
                                XmlSaveLoad.Game_Data.Particles -= int.Parse(node["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus;

                                ShipInfomation CShip = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum];
                                CShip.CrackStatus = 0;
                                XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum] = CShip;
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
                // Reopening the repair panel redraws its costs from the status just set to zero.
                // The resource refresh then shows the reduced totals.
                ShipRepairButton();
                BridgeMng.GoldParticleRefresh();
            }
        }
    }

    /// <summary>
    /// Sets the back target to "ShipUpgrade" and fills the slot icons from the current ship's
    /// research list. The panel is shown with its description and cost area blank until
    /// UpgradeIconClick fills it.
    /// </summary>
    void ShipUpgradeButton()
    {
        CurrentBackUI = "ShipUpgrade";
        List<ResearchInfo> ResearchList = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch;


        //트레이닝 슬롯 초기화========================================================================
        for (int i = 0; i < 7; i++)
        {
            // Slot paths are built from a two-digit, one-based number, so i = 0 finds
            // "TraningBG/01_ResearchIcon". Only the first seven research entries can ever be
            // shown.
            Transform ResearchIcon = ShipUpgrade_UI.transform.FindChild("TraningBG/"+(i+1).ToString("00")+"_ResearchIcon");

            // Slots past the end of the research list are hidden. Filled slots get the research
            // index as their sprite name.
            if (i < ResearchList.Count)
            {
                ResearchIcon.GetComponent<UISprite>().color = Color.white;
                ResearchIcon.FindChild("Icon").GetComponent<UISprite>().spriteName = ResearchList[i].ResearchIndex;
                if (ResearchList[i].ResearchCompleteCheck)
                {
                    // Finished research is tinted green, and all other research gray.
                    ResearchIcon.FindChild("Icon").GetComponent<UISprite>().color = GreenColor;
                }
                else
                {
                    ResearchIcon.FindChild("Icon").GetComponent<UISprite>().color = Color.gray;
                }
                ResearchIcon.gameObject.SetActive(true);
            }
            else
            {
                ResearchIcon.gameObject.SetActive(false);
            }
        }
        
        
        // The confirm button stays hidden until an icon is clicked, and the labels are set to
        // empty so a previous selection's text is not left on screen.
        ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").gameObject.SetActive(false);
        string ChkLabel = string.Empty;
        ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ChkLabel;
        ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchDesLabel").GetComponent<UILabel>().text = ChkLabel;
        ShipUpgrade_UI.transform.FindChild("TraningBG/WarpFrame/DLabel").GetComponent<UILabel>().text = ChkLabel;
        ShipUpgrade_UI.transform.FindChild("TraningBG/ParticleFrame/DLabel").GetComponent<UILabel>().text = ChkLabel;
        ShipUpgrade_UI.transform.FindChild("TraningBG/GoldFrame/DLabel").GetComponent<UILabel>().text = ChkLabel;

        BridgeMng.GoldParticleRefresh();
        ShipUpgrade_UI.SetActive(true);
        // TextUIConvert runs only on the first opening of this panel. The flag on BridgeMng keeps
        // later openings from converting the text again.
        if(!BridgeMng.ConvertCheck_ShipUpgrade)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(ShipUpgrade_UI);
            BridgeMng.ConvertCheck_ShipUpgrade = true;
        }
    }

    /// <summary>
    /// The slot index comes from the first two characters of the clicked object's name, minus one,
    /// so "03_ResearchIcon" gives 2. That index must be below the research list's count, or the
    /// list lookup throws.
    /// </summary>
    void UpgradeIconClick(GameObject Obj)
    {
        List<ResearchInfo> ResearchList = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch;
        int cData = int.Parse(Obj.name.Substring(0, 2)) - 1;

        // The previously highlighted slot is reset to white before the new one is tinted green. On
        // the first click there is no previous slot and this step is skipped.
        if(CurrentResearchSlot != null)
        {
            CurrentResearchSlot.color = Color.white;
        }
        CurrentResearchSlot = Obj.GetComponent<UISprite>();
        CurrentResearchSlot.color = GreenColor;

        ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").gameObject.SetActive(true);
        
        // The button state is picked in priority order. Finished research gives gray with
        // ConvertString[0], research already under way gives red with [1], and three or more
        // concurrent researches give gray with [2]. Too little gold or particles gives gray with
        // [3], and otherwise the button is green with [4]. The warp count is shown below but not
        // checked here.
        if (ResearchList[cData].ResearchCompleteCheck)
        {
            // The TweenColor start colour is set along with the sprite colour, so the button's
            // tween uses the same base colour as the state.
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[0];
        }
        else if(ResearchList[cData].ResearchCheck)
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.red;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.red;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[1];
        }
        else if(XmlSaveLoad.Game_Data.CurrentResearchingList.Count >= 3)
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[2];
        }
        else if( (XmlSaveLoad.Game_Data.Gold < ResearchList[cData].RequireGold) || (XmlSaveLoad.Game_Data.Particles < ResearchList[cData].RequireParticle) )
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = Color.gray;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[3];
        }
        else
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<UISprite>().color = GreenColor;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton").GetComponent<TweenColor>().from = GreenColor;
            ShipUpgrade_UI.transform.FindChild("TraningBG/ConfirmButton/DLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[4];
        }
        
        // The name label follows the language code. For any other code the label is left as it
        // was, which is empty text after ShipUpgradeButton or the name from an earlier click.
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ResearchList[cData].ResearchName;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ResearchList[cData].ResearchName_Eng;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ResearchList[cData].ResearchName_Dch;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ResearchList[cData].ResearchName_Rus;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchNameLabel").GetComponent<UILabel>().text = ResearchList[cData].ResearchName_Ukr;
        }
        ShipUpgrade_UI.transform.FindChild("TraningBG/DescriptionFrame/DResearchDesLabel").GetComponent<UILabel>().text = ResearchDescriptionConvert(ResearchList[cData]);

        // The "n0" format gives whole numbers with group separators, for example 12500 becomes
        // "12,500" under a culture that uses commas.
        ShipUpgrade_UI.transform.FindChild("TraningBG/ParticleFrame/DLabel").GetComponent<UILabel>().text = ResearchList[cData].RequireParticle.ToString("n0");
        ShipUpgrade_UI.transform.FindChild("TraningBG/GoldFrame/DLabel").GetComponent<UILabel>().text = ResearchList[cData].RequireGold.ToString("n0");
        ShipUpgrade_UI.transform.FindChild("TraningBG/WarpFrame/DLabel").GetComponent<UILabel>().text = ResearchList[cData].RequireWarpCount.ToString("n0");
    }

    /// <summary>
    /// Returns to the ship info view, which is redrawn for the same slot before the upgrade panel
    /// is hidden.
    /// </summary>
    void UpgradeEnd()
    {
        CurrentBackUI = "ShipInfo";
        BridgeMng.ShipInfomationSetting(CurrentSlotNum);
        ShipUpgrade_UI.SetActive(false);
    }

    /// <summary>
    /// Uses the same Bridge_Medical table as Repair, but matches its UnitIndex against the unit at
    /// CurrentSlotNum in UnitInfo rather than the ship list. The three slots map to the panic,
    /// fracture and bleed status in that order.
    /// </summary>
    void UnitCureButton()
    {
        CurrentBackUI = "UnitCure";
        TextAsset Bridge_Information = Resources.Load("XML/Bridge/Bridge_Medical") as TextAsset;
        XmlDocument Bridge_Info_XML = new XmlDocument();
        Bridge_Info_XML.LoadXml(Bridge_Information.text);

        XmlNodeList UpgradeInformation = Bridge_Info_XML.GetElementsByTagName("InfoMedical");

        foreach (XmlNode node in UpgradeInformation)
        {
            if (node["UnitIndex"].InnerText == XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex)
            {
                for(int i = 1; i <= 3; i++)
                {
                    // The costs are reset for each slot, so a slot never shows the previous slot's
                    // cost.
                    int RequireGold = 0;
                    int RequireParticle = 0;

                    if (i == 1)
                    {
                        RequireGold = (int.Parse(node["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus);
                        RequireParticle = (int.Parse(node["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus);
                        // The float cast prevents integer division. With a PanicStatus of 3 and a
                        // PanicMaxStatus of 4, the bar fills to 0.75 and the label shows "75".
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicMaxStatus;
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].PanicMaxStatus * 100f).ToString();
                    }
                    else if (i == 2)
                    {
                        RequireGold = (int.Parse(node["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus);
                        RequireParticle = (int.Parse(node["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus);
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureMaxStatus;
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].FractureMaxStatus * 100f).ToString();
                    }
                    else if (i == 3)
                    {
                        RequireGold = (int.Parse(node["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus);
                        RequireParticle = (int.Parse(node["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus);
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedMaxStatus;
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedStatus / XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].BleedMaxStatus * 100f).ToString();
                    }

                    UnitCure_UI.transform.FindChild("Slot_" + i + "/GoldFrame/DLabel").GetComponent<UILabel>().text = RequireGold.ToString("n0");
                    UnitCure_UI.transform.FindChild("Slot_" + i + "/ParticleFrame/DLabel").GetComponent<UILabel>().text = RequireParticle.ToString("n0");

                    // A cost of zero gold also grays the button, which happens when that status is
                    // already zero, so a slot with nothing to cure never looks available.
                    if(XmlSaveLoad.Game_Data.Gold < RequireGold || XmlSaveLoad.Game_Data.Particles < RequireParticle || RequireGold == 0)
                    {
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/CureButton").GetComponent<UISprite>().color = Color.gray;
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/CureButton").GetComponent<TweenColor>().from = Color.gray;
                    }
                    else
                    {
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/CureButton").GetComponent<UISprite>().color = GreenColor;
                        UnitCure_UI.transform.FindChild("Slot_" + i + "/CureButton").GetComponent<TweenColor>().from = GreenColor;
                    }
                }
            }
        }
        // The panel is shown even when no XML node matched, and in that case the slots keep
        // whatever values they had before. As with the upgrade panel, the text is converted only
        // the first time.
        UnitCure_UI.SetActive(true);
        if (!BridgeMng.ConvertCheck_UnitCure)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(UnitCure_UI);
            BridgeMng.ConvertCheck_UnitCure = true;
        }
    }

    /// <summary>
    /// Returns to the unit info view, which is redrawn for the same slot before the cure panel is
    /// hidden.
    /// </summary>
    void CureEnd()
    {
        CurrentBackUI = "UnitInfo";
        BridgeMng.UnitInfomationSetting(CurrentSlotNum);
        UnitCure_UI.SetActive(false);
    }
}
