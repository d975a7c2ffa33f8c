/*
 * Builds the attic screen from the game's stats. Start spends one action, then shows one to three
 * flies for the actions left and sets the calendar sprite from the days left. It then draws five
 * bars, one for each of the four metrics and one for their average.
 */
using System.Collections.Generic;
using UnityEngine;

public class attributesSetter : MonoBehaviour
{
    public List<GameObject> arm1;
    public List<GameObject> arm2;
    public List<GameObject> arm3;
    public List<GameObject> arm4;
    public List<GameObject> arm5;
    public GameObject fly1;
    public GameObject fly2;
    public GameObject fly3;
    public GameObject A;
    public GameObject B;
    public GameObject C;
    public GameObject D;

    public SpriteRenderer cal;

    public List<Sprite> optionAs;
    // Start is called before the first frame update
    void Start()
    {
        SoundManagement.Instance.PlayAmbienceSound(0, 0.5f);
        Debug.Log("help");
        float atmosphere; float cleanliness; float noise; float safety;

        // TryGetValue writes 0 into any metric missing from Stats.
        GameManager.Instance.Stats.TryGetValue(Metrics.Atmosphere, out atmosphere);
        GameManager.Instance.Stats.TryGetValue(Metrics.Cleanliness, out cleanliness);
        GameManager.Instance.Stats.TryGetValue(Metrics.Noise, out noise);
        GameManager.Instance.Stats.TryGetValue(Metrics.Safety, out safety);

        GameManager.Instance.SpendAction(1);

        var actionsLeft = GameManager.Instance.ActionsLeftToday;

         // 2 actions left shows three flies, 1 shows two, and 0 shows one. Any other count leaves
         // the flies as they were in the scene.
         switch(actionsLeft){
            case 2:
            fly1.SetActive(true);
            fly2.SetActive(true);
            fly3.SetActive(true);
            break;

            case 1:
            fly1.SetActive(true);
            fly2.SetActive(true);
            fly3.SetActive(false);
            break;

            case 0:
            fly1.SetActive(true);
            fly2.SetActive(false);
            fly3.SetActive(false);
            break;
         }



        var day = GameManager.Instance.DaysLeft;
        // DaysLeft is used directly as the index into optionAs.
        cal.sprite= optionAs[day];

        // The stats are read again after SpendAction, and these later values are what the bars
        // show.
        GameManager.Instance.Stats.TryGetValue(Metrics.Atmosphere, out atmosphere);
        GameManager.Instance.Stats.TryGetValue(Metrics.Cleanliness, out cleanliness);
        GameManager.Instance.Stats.TryGetValue(Metrics.Noise, out noise);
        GameManager.Instance.Stats.TryGetValue(Metrics.Safety, out safety);

        UpdateAttributes(cleanliness, safety, noise, atmosphere);
        GameManager.Instance.HasVisitedAttic = true;
    }

    void UpdateAttributes(float clean, float safety, float noise, float atmosphere)
    {
        updateArm(this.arm1, Mathf.RoundToInt(clean));
        updateArm(this.arm2, Mathf.RoundToInt(safety));
        updateArm(this.arm3, Mathf.RoundToInt(noise));
        updateArm(this.arm4, Mathf.RoundToInt(atmosphere));

        // Example: 1.2+2+3+4 = 10.2, ceiled to 11, then 2.75, which rounds to 3. A sum of 10 gives
        // 2.5, which RoundToInt rounds to the even value 2.
        float allAverage = Mathf.Ceil(clean + noise + safety + atmosphere) / 4;

        updateArm(this.arm5, Mathf.RoundToInt(allAverage));
    }

    void updateArm(List<GameObject> whichArm, int attribute)
    {
        int i = 0;
        // Segment i is shown when attribute >= i, so 0 shows one segment and 4 or more shows all
        // five. Each list needs at least five entries.
        for (i = 0; i < 5; i++)
        {
            if (attribute >= i)
            {
                whichArm[i].GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                whichArm[i].GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
