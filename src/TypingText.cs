/*
 * Reveals strMessageText one character at a time into the manager's text label. textshow appends a
 * character, then schedules itself again with Invoke after fIntervalQ seconds. The chain ends once
 * the whole message is shown, because the reset clears strMessageText and the next call returns
 * early. Start must run first so the manager reference is set.
 */
using UnityEngine;

public class TypingText : MonoBehaviour
{

    /*変数*/
    private float fSumTimeQ;
    public bool bAnimeStatusFirstLoad = true;

    public float fIntervalQ;
    public float fFastSpeedText;
    public float fNormalSpeedText;

    private int iTextQLen;

    public string strMessageText;
    public string strViewText;

    public bool bAnimeStart;
    public bool bAnimeStatus;
    public bool bLowSpeed;
    public bool bHighSpeed;
    public bool bNormalSpeed;
    public bool bStgEnd;

    StoryPropertyMng GC_StoryManager;



    void Start()
    {
        // If no object has the Manager tag, this line throws.
        GC_StoryManager = GameObject.FindWithTag("Manager").GetComponent<StoryPropertyMng>();
    }

    public void textshow()
    {
        if (this.strMessageText == string.Empty)
        {

            return;
        }

        bAnimeStart = true;

        this.fSumTimeQ += this.fIntervalQ;
        if (bHighSpeed == true)
        {
            GC_StoryManager.goNextBtn.GetComponent<BoxCollider>().enabled = false;
        }
        // fSumTimeQ is reset to 0 after every character, so adding fIntervalQ just before this
        // makes the test pass on each call when fIntervalQ is not negative.
        if (this.bAnimeStart && this.fSumTimeQ >= this.fIntervalQ)
        {
            if (this.strMessageText.Length > this.iTextQLen)
            {
                /*メッセージ内の改行文字は@なので*
                  strMessageText.Substringしたものが@なら、\nに変換*/
                if (strMessageText.Substring(this.iTextQLen, 1) == "@")
                {
                    this.strViewText += "\n";
                }
                else
                {

                    this.strViewText += this.strMessageText.Substring(this.iTextQLen, 1);
                }
                /*メッセージ文字数の増減*/
                this.iTextQLen++;

                GC_StoryManager.uilTextLabel.text = this.strViewText;

                //プロパティの変更

                this.fSumTimeQ = 0;
                bAnimeStatus = true;
            }
            else
            {
                // Turns the next button back on after fast mode turned it off. The resets below
                // leave the component ready for a new message.
                GC_StoryManager.goNextBtn.GetComponent<BoxCollider>().enabled = true;

                //プロパティの初期化
                this.strMessageText = string.Empty;
                this.strViewText = string.Empty;
                this.iTextQLen = 0;

                bAnimeStatus = false;
                bAnimeStatusFirstLoad = false;

                bLowSpeed = false;
                bHighSpeed = false;
                bNormalSpeed = false;
                this.bAnimeStart = false;
            }
        }
        // This also runs after the final reset, so one extra call follows and stops at the
        // empty-message check.
        Invoke("textshow", fIntervalQ);

    }
}
