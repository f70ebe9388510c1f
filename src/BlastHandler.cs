/*
 * Counts hits on blast targets by an object named Hand and finishes the level after ten hits. On
 * each hit, a target swaps its model for a blast effect and adds one to a counter that all targets
 * share through static fields. It also animates a percentage text up by ten. Update on any target
 * schedules LevelComplete once the count reaches ten.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BlastHandler : MonoBehaviour
{
    public GameObject Obj;
    public GameObject Blast;

    GameManager gm;
    private static int count = 0;
    private static int precount;
    public Text text;
    static bool updateStop;
    public GameObject TextObj;


    void Start()
    {
        gm = FindObjectOfType<GameManager>();
        count = 0;
        precount = 0;
        updateStop = false;
        if(Preferences.Instance.Level == 1)
        {
            TextObj.SetActive(true);
        }
    }

    void Update()
    {
        if (!updateStop)
        {
            {
                // updateStop is static, so LevelComplete is scheduled once for all targets, one
                // second after the tenth hit.
                if (count >= 10)
                {
                    Invoke("lateLevelComplete", 1);
                    updateStop = true;
                }
            }
        }
    }
    void lateLevelComplete()
    {
        gm.LevelComplete();
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Enter collision" + precount);
        if (other.name == "Hand")
        {
            // Disabling the collider lets each target count only one hit.
            GetComponent<BoxCollider>().enabled = false;
            Obj.SetActive(false);
            Blast.SetActive(true);
            count += 1;
            int b = 0;
            int a = (count * 10 );
            // Third hit: count 3, a 30, precount 20, so the text counts from 20% to 30% over 0.25
            // seconds.
            precount = a - 10;
            DOTween.To(() => precount, x => b=x, a, 0.25f).OnUpdate(() =>
            {
                text.text = b.ToString() + "%";
            });
        }
    }
}
