/*
 * Builds player-facing text for this bridge screen's buttons and handles the option and exit
 * controls. A ship skill's description is chosen by the saved game language, and each two-letter
 * `%` code in it is replaced by the matching numeric field of the same `ShipSkillInfo`. `Option`
 * toggles the child "Option" panel using the shared `OptionCheck` flag. `GameExit` either quits
 * the application or hides the dialog that holds the pressed button.
 */
using System.Text;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class Bridge_ButtonManager : MonoBehaviour 
{
    public string ShipSkillDescriptionConvert(ShipSkillInfo SSI)
    {
        // This stays "0" when the language matches none of the five codes, and is then returned as
        // is.
        string Description = "0";
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            Description = SSI.SkillDescription;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            Description = SSI.SkillDescription_Eng;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            Description = SSI.SkillDescription_Dch;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            Description = SSI.SkillDescription_Rus;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            Description = SSI.SkillDescription_Ukr;
        }
            StringBuilder sb = new StringBuilder();
        // For example, "Deals %UD damage" with `WeaponDamage` 30 becomes "Deals 30 damage".
        for (int I  = 0; I < Description.Length;  I++)
        {
            // Both code characters must exist, so a `%` in either of the last two positions is
            // copied literally.
            if (Description[I] == '%' && I + 2 < Description.Length)
            {
                // An unknown code appends nothing, but it is still skipped along with its `%`, so
                // it disappears from the output.
                switch (Description.Substring(I + 1, 2))
                {
                    case "PW":
                        sb.Append(SSI.SkillPower.ToString());
                        break;
                    case "PU":
                        sb.Append(SSI.SkillPowerUse.ToString());
                        break;
                    case "PT":
                        sb.Append(SSI.SkillPowerUseTime.ToString());
                        break;
                    case "CT":
                        sb.Append(SSI.SkillCoolTime.ToString());
                        break;
                    case "UR":
                        sb.Append(SSI.SkillUseRange.ToString());
                        break;
                    case "ER":
                        sb.Append(SSI.SkillEffectRange.ToString());
                        break;
                    case "DT":
                        sb.Append(SSI.SkillDurationTime.ToString());
                        break;
                    case "AT":
                        sb.Append(SSI.SkillAimTime.ToString());
                        break;
                    case "OC":
                        sb.Append(SSI.SkillObjectMaxCount.ToString());
                        break;
                    case "OT":
                        sb.Append(SSI.SkillObjectChargeTime.ToString());
                        break;
                    case "BS":
                        sb.Append(SSI.WeaponBulletSpeed.ToString());
                        break;
                    case "UD":
                        sb.Append(SSI.WeaponDamage.ToString());
                        break;
                    case "VR":
                        sb.Append(SSI.WeaponRange.ToString());
                        break;
                    case "WT":
                        sb.Append(SSI.WeaponTime.ToString());
                        break;
                    case "OD":
                        sb.Append(SSI.ObjectDamage.ToString());
                        break;
                    case "OS":
                        sb.Append(SSI.ObjectWeaponBulletSpeed.ToString());
                        break;
                }
                // Together with the loop's own increment, this moves past the `%` and both code
                // letters.
                I += 2;
            }
            else
            {
                sb.Append(Description[I]);
            }
        }
        return sb.ToString();
    }

    public void Option()
    {
        // `OptionCheck` records whether the panel is open, so repeated presses alternate between
        // opening and confirming.
        if(OptionCheck == false)
        {
            transform.FindChild("Option").gameObject.SetActive(true);
            OptionCheck = true;
        }
        else
        {
            // Closing goes through `OptionMng.Confirm` rather than deactivating the panel here.
            transform.FindChild("Option").GetComponent<OptionMng>().Confirm();
            OptionCheck = false;
        }
    }

    void GameExit (GameObject Obj)
    {
        if (Obj.name == "Confirm")
        {
            Application.Quit();
        }
        else
        {
            // This assumes the button sits two levels below the dialog root, and that root is what
            // gets hidden.
            Obj.transform.parent.parent.gameObject.SetActive(false);
        }
    }
}
