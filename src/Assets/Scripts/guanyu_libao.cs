/*
 * Works on one input field: one button replaces its text with its Rijndael-encrypted form and
 * another clears it.
 */
using UnityEngine;
using UnityEngine.UI;
public class guanyu_libao : MonoBehaviour
{
    public InputField input;
    int cishu;
    private void Start()
    {
        input.text = string.Empty;
    }
    #region 获取员工id,Interface_guanyu.act_guanyu==2

    public void button_B_libao()
    {
        string s = IOHelper.RijndaelEncrypt(input.text, "REPLACE_WITH_32_CHARACTER_KEY___");
        input.text = s;
    }
    public void button_FW()
    {
        input.text = string.Empty;
    }
    public void button_guanyu()
    {
        cishu += 1;
        // The check passes from the 11th call onward.
        if (cishu > 10)
        {
            this.gameObject.SetActive(true);
        }
    }
    #endregion
}
