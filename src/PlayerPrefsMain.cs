/*
 * Saves the player's gender choice in PlayerPrefs and seeds the Mother and Father entries with the
 * text "null", which StateDeterminant.Determine reads as not yet played. Determine walks the
 * relatives in a fixed order and picks the first one still marked "null" as the next to play. Once
 * none is marked, it sets a test flag and level based on which relatives have entries. The two
 * classes share state only through PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlayerPrefsMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	//this function is used repurposed in Gender select scene to determine which parent player will play as
	public static void GenderSelect(bool ismale)
	{
        // Only the first call writes anything; once Gender exists, later calls leave the saved
        // choice and the relatives untouched.
        if (!PlayerPrefs.HasKey("Gender"))
        {
            if (ismale)
            {
                PlayerPrefs.SetString("Gender", "Male");
                // The literal string "null", not a missing key, is the marker Determine looks for.
                PlayerPrefs.SetString("Mother", "null");
                PlayerPrefs.SetString("Father", "null");


            }
            else
            {
                PlayerPrefs.SetString("Gender", "Female");
                PlayerPrefs.SetString("Mother", "null");
                PlayerPrefs.SetString("Father", "null");
            }
        }

    }
	void Update () {
		
	}
}


/// <summary>
/// Determine fills the public fields from PlayerPrefs, and any field that no branch reaches keeps
/// its earlier value.
/// </summary>
public class StateDeterminant
{
    public bool unlocktest = false;
    public string Parent_To_Play;
    public string available_people;
    public bool endless_mode;
    public int test_parentID;
    public void Determine()
    {


        // Order sets priority: after GenderSelect, Mother is "null", so Parent_To_Play becomes
        // "Mother", and Father is chosen only once Mother holds another value. An absent key is
        // skipped, not treated as pending.
        if (PlayerPrefs.HasKey("Mother")&&PlayerPrefs.GetString("Mother") == "null")
        {
            Parent_To_Play = "Mother";
        }
        else if (PlayerPrefs.HasKey("Father") && PlayerPrefs.GetString("Father") == "null")
        {
            Parent_To_Play = "Father";
        }
        else if (PlayerPrefs.HasKey("MotherGrandma") && PlayerPrefs.GetString("MotherGrandma") == "null")
        {
            Parent_To_Play = "MotherGrandma";
        }
        else if (PlayerPrefs.HasKey("MotherGrandpa") && PlayerPrefs.GetString("MotherGrandpa") == "null")
        {
            Parent_To_Play = "MotherGrandpa";
        }
        else if (PlayerPrefs.HasKey("FatherGrandma") && PlayerPrefs.GetString("FatherGrandma") == "null")
        {
            Parent_To_Play = "FatherGrandma";
        }
        else if (PlayerPrefs.HasKey("FatherGrandpa") && PlayerPrefs.GetString("FatherGrandpa") == "null")
        {
            Parent_To_Play = "FatherGrandpa";
        }
        else if (PlayerPrefs.HasKey("Brother") && PlayerPrefs.GetString("Brother") == "null")
        {
            Parent_To_Play = "Brother";
        }
        else if (PlayerPrefs.HasKey("Sister") && PlayerPrefs.GetString("Sister") == "null")
        {
            Parent_To_Play = "Sister";
        }
        else if (PlayerPrefs.HasKey("RightCousin") && PlayerPrefs.GetString("RightCousin") == "null")
        {
            Parent_To_Play = "RightCousin";
        }
        else if (PlayerPrefs.HasKey("LeftCousin") && PlayerPrefs.GetString("LeftCousin") == "null")
        {
            Parent_To_Play = "LeftCousin";
        }
        else if (PlayerPrefs.HasKey("RightUncle") && PlayerPrefs.GetString("RightUncle") == "null")
        {
            Parent_To_Play = "RightUncle";
        }
        else if (PlayerPrefs.HasKey("LeftAunt") && PlayerPrefs.GetString("LeftAunt") == "null")
        {
            Parent_To_Play = "LeftAunt";
        }
        else if (PlayerPrefs.HasKey("RightAunt") && PlayerPrefs.GetString("RightAunt") == "null")
        {
            Parent_To_Play = "RightAunt";
        }
        else if (PlayerPrefs.HasKey("Sister") && PlayerPrefs.HasKey("RightCousin"))
        {
            // Reached only when no listed key holds "null". The pairs are checked from the widest
            // tree down, so Sister with RightCousin gives 3 even when the grandparents and parents
            // also exist.
            unlocktest = true;
            test_parentID = 3;
        }
        else if (PlayerPrefs.HasKey("MotherGrandma") && PlayerPrefs.HasKey("FatherGrandma"))
        {
            unlocktest = true;
            test_parentID = 2;
        }
        else if (PlayerPrefs.HasKey("Mother") && PlayerPrefs.HasKey("Father"))
        {
            // If none of the three pairs exists, neither unlocktest nor test_parentID changes.
            unlocktest = true;
            test_parentID = 1;
        }
    }
}
