/*
 * Each frame, swaps in the happy figure and removes itself once the level is won, or shows the sad
 * figure once lost.
 */
using UnityEngine;

public class BottlesScript : MonoBehaviour
{
[SerializeField]GameObject HappyPerson, SadPerson;

    void Update()
    {
        if(LevelManager.Instance.HasWon == true)
        {
            HappyPerson.active = true;
            Destroy(this.gameObject);
        }
        if(LevelManager.Instance.HasLost == true)
        {
            SadPerson.active = true;
        }
    }
}
