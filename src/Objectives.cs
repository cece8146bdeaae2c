/*
 * Shows the objective panel as soon as the object wakes and hides it again six seconds later
 * through a delayed call. Every frame, it writes into the objective label the goal for the level
 * number stored in PlayerPrefs under "Levelno". That number is only read here; Uimanager.NextBtn
 * writes it, and the label follows any change on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objectives : MonoBehaviour {


    /// <summary>
    /// Panel holding the objective; it must be assigned in the Inspector, since Awake uses it at
    /// once.
    /// </summary>
    public GameObject objectiveDialogue;
    /// <summary>
    /// Label whose text Update replaces each frame with the current level's goal.
    /// </summary>
    public Text objective;
    // Use this for initialization
    void Awake()
    {
        objectiveDialogue.SetActive(true);
        // Invoke looks up objectivewait by name, so renaming it breaks this silently. Invoke
        // counts scaled time, so the six seconds only pass once timeScale is above 0.
        Invoke("objectivewait",6.0f);
    }
    /// <summary>
    /// Reached only through the delayed Invoke in Awake; it just hides the panel, leaving the label
    /// as Update last set it.
    /// </summary>
    void objectivewait()
    {
        objectiveDialogue.SetActive(false);
    }
    // Update is called once per frame
    void Update()
	{
      // Each branch calls PlayerPrefs.GetInt again and compares the result with one level from 1
      // to 18. A missing key reads as 0, and 0 or any number above 18 matches no branch, so the
      // label keeps whatever text it had.
      if (PlayerPrefs.GetInt("Levelno") == 1)
        {
            objective.text = "Defend yourself and kill 2 enemies armed with assault rifles";
        }
      else if (PlayerPrefs.GetInt("Levelno") == 2)
        {
            
            objective.text = "Defend yourself and kill 4 enemies with assault rifles";
        }
        else if(PlayerPrefs.GetInt("Levelno")==3)
        {
            objective.text = "Search and kill 8 enemies with assault rifles, be careful since there are a larger number of enemies";

        }
        else if(PlayerPrefs.GetInt("Levelno") == 4)
        {
            objective.text = "Search and kill 8 enemies with assault rifles";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 5)
        {
            objective.text = "Search and kill 12 enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 6)
        {
            objective.text = "Search and kill 15 enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 7)
        {
            // Levels 7 to 9 reuse the goals of levels 1 to 3 word for word.
            objective.text = "Defend yourself and kill 2 enemies armed with assault rifles";
        }
        else if (PlayerPrefs.GetInt("Levelno") == 8)
        {

            objective.text = "Defend yourself and kill 4 enemies with assault rifles";
        }
        else if (PlayerPrefs.GetInt("Levelno") == 9)
        {
            objective.text = "Search and kill 8 enemies with assault rifles, be careful since there are a larger number of enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 10)
        {
            objective.text = "Search and kill 13 enemies with assault rifles";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 11)
        {
            objective.text = "Search and kill 12 enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 12)
        {
            objective.text = "Search and kill 12 enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 13)
        {
            objective.text = "Defend yourself and kill 2 enemies armed with assault rifles";
        }
        else if (PlayerPrefs.GetInt("Levelno") == 14)
        {

            objective.text = "Defend yourself and kill 4 enemies with assault rifles";
        }
        else if (PlayerPrefs.GetInt("Levelno") == 15)
        {
            objective.text = "Search and kill 4 enemies with assault rifles, be careful since there are a larger number of enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 16)
        {
            objective.text = "Search and kill 5 enemies with assault rifles";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 17)
        {
            objective.text = "Search and kill 5 enemies";

        }
        else if (PlayerPrefs.GetInt("Levelno") == 18)
        {
            objective.text = "Search and kill 7 enemies";

        }


    }
}
