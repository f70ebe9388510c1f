using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's briefing pages (GameManager.DText) and the conversation bubbles.
/// </summary>
public class MissionUI : MonoBehaviour
{
    public int currentPage;
    public GameObject briefingPanel;
    public Text briefingText;
    GameManager gm;

    void Start()
    {
        gm = FindObjectOfType<GameManager>();
        btnOpenBriefing();
    }

    public void btnOpenBriefing()
    {
        briefingText.text = gm.DText[Preferences.Instance.Level - 1].DialogsText[currentPage];
        briefingPanel.SetActive(true);
    }

    public void btnCloseBriefing()
    {
        briefingPanel.SetActive(false);
    }

    /// <summary>
    /// Shows ConversionDialogs[from] up to [to - 1], time scaled seconds each, in the two bubbles
    /// by turns, starting with bubble speaker (0 or 1). Skip is shown meanwhile.
    /// </summary>
    public IEnumerator btnOpenDialog(int speaker, int from, int to, float time)
    {
        gm.skip.SetActive(true);
        for (int i = from; i < to; i++)
        {
            bool first = (speaker + i - from) % 2 == 0;
            gm.ConversionDialog1.SetActive(first);
            gm.ConversionDialog2.SetActive(!first);
            (first ? gm.ConversionText1 : gm.ConversionText2).text = gm.ConversionDialogs[i];
            yield return new WaitForSeconds(time);
        }
        gm.ConversionDialog1.SetActive(false);
        gm.ConversionDialog2.SetActive(false);
        gm.skip.SetActive(false);
    }
}
